/*
 * Tests of the foundations under the evaluator. They check that role and space types are stored as
 * PostgreSQL enums, that removing a role edge deletes its row, and that request scopes share one
 * connection pool. They also cover the space helpers, the version check, cache-key fingerprints
 * built from enum members, and the JSON round trip of bulk replication messages. The database
 * tests use the collection's fixture; the rest need no database.
 */
using System.Reflection;
using System.Reflection.Emit;
using System.Text.Json;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Bus.Contracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using solneVik.Permissions.Bus.Replication;
using solneVik.Permissions.Configuration;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Infrastructure;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using solneVik.Permissions.TestsHelpers;

namespace solneVik.Permissions.Tests;

[Collection(DatabaseCollection.Name)]
public sealed class FoundationTests(DatabaseFixture fixture)
{
    [Fact]
    public async Task Role_and_space_types_are_written_and_read_back_as_postgres_enums()
    {
        await using var scope = fixture.Services.CreateAsyncScope();
        var db = scope.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>();
        // The query filters on the enum in the database, so the filter itself also checks the enum
        // mapping.
        var roles = await db.PermissionRoles.Where(r => r.Type == PermissionRoleType.ClientManager).ToListAsync();

        Assert.Equal(PermissionSpaceType.Client, Assert.Single(roles).Space);
        // ORDER BY column_name DESC puts type before space, matching the expected list.
        var columnTypes = await ((DbContext)db).Database.SqlQueryRaw<string>(
            "SELECT udt_schema || '.' || udt_name AS \"Value\" FROM information_schema.columns " +
            "WHERE table_name = 'permission_role' AND column_name IN ('type', 'space') ORDER BY column_name DESC").ToListAsync();
        Assert.Equal(["permissions.permission_role_type", "permissions.permission_space_type"], columnTypes);
    }

    [Fact]
    public async Task A_role_edge_removed_from_its_parent_is_deleted()
    {
        await using var scope = fixture.Services.CreateAsyncScope();
        var db = (DbContext)scope.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>();
        // The transaction is never committed, so the deletion rolls back when it is disposed and
        // other tests keep the seeded hierarchy.
        await using var transaction = await db.Database.BeginTransactionAsync();
        var role = await db.Set<PermissionRole>().Include(r => r.Children).FirstAsync(r => r.Children.Count > 0);
        var edge = role.Children.First();
        // Only the edge is removed from the collection; nothing calls Remove on the context. The
        // row is still expected to be deleted on save.
        role.Children.Remove(edge);
        await db.SaveChangesAsync();

        Assert.False(await db.Set<PermissionRoleHierarchy>().AnyAsync(h => h.ParentId == edge.ParentId && h.ChildId == edge.ChildId));
    }

    [Fact]
    public async Task Request_scopes_share_one_connection_pool()
    {
        // The Application Name marks this provider's connections so pg_stat_activity can count
        // them apart from the fixture's.
        await using var services = new ServiceCollection().AddLogging()
            .AddAuthorizationServices(DatabaseFixture.Postgres + ";Application Name=scopes").BuildServiceProvider();
        for (var i = 0; i < 20; i++)
        {
            await using var scope = services.CreateAsyncScope();
            await scope.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>().PermissionRoles.CountAsync();
        }

        await using var last = services.CreateAsyncScope();
        var db = (DbContext)last.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>();
        // The last scope's query uses one connection, so a count of 1 shows the twenty earlier
        // scopes returned their connection to one shared pool rather than opening their own.
        Assert.Equal(1, await db.Database.SqlQueryRaw<int>(
            "SELECT count(*)::int AS \"Value\" FROM pg_stat_activity WHERE application_name = 'scopes'").SingleAsync());
    }

    [Fact]
    public void BackOffice_helpers_pick_role_types_by_space()
    {
        var roles = StaticDataHelpers.GetRoles();

        Assert.Equal(
            [PermissionRoleType.AgencyAdministrator, PermissionRoleType.AgencyManager, PermissionRoleType.AgencyBasic,
             PermissionRoleType.AccountAdministrator, PermissionRoleType.AccountManager, PermissionRoleType.AccountBasic],
            roles.GetAgencyOrAccountPermissionRoles());
        Assert.Equal(
            [PermissionRoleType.OperationAdministrator, PermissionRoleType.OperationManager, PermissionRoleType.OperationBasic],
            PermissionSpaceType.Operation.GetPermissionRoleTypes(roles));
        Assert.Equal([PermissionSpaceType.Operation, PermissionSpaceType.Module], PermissionSpaceType.Client.GetInferiorSpaces());
        Assert.Empty(PermissionSpaceType.Module.GetInferiorSpaces());
    }

    [Fact]
    public void Only_the_exact_legacy_version_is_not_the_current_system()
    {
        Assert.False(Versioning.IsMyKey4Version("2.0.0"));
        // The test expects an exact string match, so a trailing space makes the version count as
        // different.
        Assert.True(Versioning.IsMyKey4Version("2.0.0 "));
        Assert.True(Versioning.IsMyKey4Version("3.1.0"));
    }

    [Fact]
    public void Cache_keys_change_with_enum_members_and_not_with_their_order()
    {
        // The A/B and B/A probes have the same members with swapped values (A=0, B=1 versus B=0,
        // A=1), so equal fingerprints show that declaration order is ignored.
        var ab = Probe("A", "B");

        Assert.Equal(PermissionsCacheKeys.EnumFingerprint(ab), PermissionsCacheKeys.EnumFingerprint(Probe("B", "A")));
        Assert.NotEqual(PermissionsCacheKeys.EnumFingerprint(ab), PermissionsCacheKeys.EnumFingerprint(Probe("A", "B", "C")));
        // Repeating a type and changing the order of the types leave the fingerprint unchanged.
        Assert.Equal(
            PermissionsCacheKeys.EnumFingerprint(typeof(PermissionType), ab),
            PermissionsCacheKeys.EnumFingerprint(ab, typeof(PermissionType), ab));
        Assert.Equal("PermissionRoles-" + PermissionsCacheKeys.EnumFingerprint(
                typeof(PermissionSpaceType), typeof(PermissionRoleType), typeof(PermissionType)),
            PermissionsCacheKeys.PermissionRolesKey);
    }

    [Fact]
    public void Replication_messages_carry_whole_role_assignments_in_bulk()
    {
        var created = new ApplicationUserRoleEvent.Created
        {
            Id = Guid.NewGuid(), ApplicationUserId = Guid.NewGuid(), PermissionRoleType = PermissionRoleType.ClientManager,
            ClientId = Guid.NewGuid(), Module = ModuleType.Registration, CreatedBy = "replication", CreatedAt = DateTime.UtcNow
        };
        // The message is typed as the interface, so it is serialized with its runtime type to
        // include BulkCreated's members.
        IDataMessage<ApplicationUserRoleEvent.Created> sent = new ApplicationUserRoleEvent.BulkCreated { Data = [created] };

        var received = JsonSerializer.Deserialize<ApplicationUserRoleEvent.BulkCreated>(JsonSerializer.Serialize(sent, sent.GetType()))!;

        // Equality of the created record shows every field survived the round trip.
        Assert.Equal(created, Assert.Single(received.Data));
        // Data defaults to an empty collection, not null.
        Assert.Empty(new ApplicationUserRoleEvent.BulkDeleted().Data);
    }

    /// <summary>An enum named Probe.Members in an assembly of its own, with the given members.</summary>
    private static Type Probe(params string[] members)
    {
        // A fresh assembly name lets each probe define the same full type name, Probe.Members, so
        // fingerprints can differ only by members.
        var module = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Probe" + Guid.NewGuid().ToString("N")),
            AssemblyBuilderAccess.Run).DefineDynamicModule("Probe");
        var builder = module.DefineEnum("Probe.Members", TypeAttributes.Public, typeof(int));
        for (var i = 0; i < members.Length; i++)
            builder.DefineLiteral(members[i], i);
        return builder.CreateType();
    }
}
