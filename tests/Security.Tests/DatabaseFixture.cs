/*
 * Shared test support: the Grant record, a fixture that owns one service provider and one database
 * for the collection, and the collection definition. At start the fixture drops and recreates the
 * database from the context's model, then seeds roles and the module whitelist. SaveAsync,
 * AddUserAsync and IsAuthorizedAsync each open their own scope, so no tracked entities or scoped
 * state pass between calls. NewUser only builds rows, so callers can add linked rows and save them
 * together. CreateServices makes extra providers with their own memory cache, with or without
 * Redis.
 */
using System.Security.Claims;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Core.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using solneVik.Permissions.Configuration;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Infrastructure;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Sso;
using solneVik.Permissions.TestsHelpers;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.Permissions.Tests;

/// <summary>
/// Maps field for field onto an ApplicationUserRole row in NewUser; a null field is stored as null.
/// </summary>
public sealed record Grant(PermissionRoleType Role, Guid? Client = null, Guid? Operation = null, ModuleType? Module = null);

/// <summary>
/// A fresh database for the suite, made by EnsureCreated on the context that AddAuthorizationServices registers,
/// seeded with the roles and the module whitelist of StaticDataHelpers.
/// </summary>
public sealed class DatabaseFixture : IAsyncLifetime
{
    /// <summary>
    /// The environment variable replaces the host and credentials part, and the database name is
    /// always appended after it.
    /// </summary>
    public static readonly string Postgres =
        (Environment.GetEnvironmentVariable("SECURITY_TEST_POSTGRES") ?? "Host=127.0.0.1;Username=postgres;Password=postgres")
        + ";Database=security_tests";

    public static readonly string Redis = Environment.GetEnvironmentVariable("SECURITY_TEST_REDIS") ?? "127.0.0.1:6379";

    /// <summary>The services as a host registers them, with a memory-only cache.</summary>
    public ServiceProvider Services { get; } = CreateServices(null);

    /// <summary>
    /// Each call builds a separate provider with its own memory cache. With a null redis the
    /// configuration is empty; otherwise it holds only the cache's connection string.
    /// </summary>
    public static ServiceProvider CreateServices(string? redis) =>
        new ServiceCollection()
            .AddLogging()
            .AddAuthorizationServices(Postgres)
            .AddPermissionsCache(new ConfigurationBuilder().AddInMemoryCollection(redis is null
                ? []
                : [new($"ConnectionStrings:{PermissionsCacheConstants.ConnectionName}", redis)]).Build())
            .BuildServiceProvider();

    public async Task InitializeAsync()
    {
        await using var scope = Services.CreateAsyncScope();
        var db = (DbContext)scope.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>();
        // Dropping the database first means each run starts from an empty schema built from the
        // current model, not from migrations.
        await db.Database.EnsureDeletedAsync();
        await db.Database.EnsureCreatedAsync();
        db.AddRange(StaticDataHelpers.GetRoles());
        db.AddRange(StaticDataHelpers.GetPermissionModulesWhitelist());
        await db.SaveChangesAsync();
    }

    public async Task DisposeAsync() => await Services.DisposeAsync();

    /// <summary>
    /// All rows are added in one SaveChanges, so rows that reference each other, such as a
    /// participant and its user, are saved together.
    /// </summary>
    public async Task SaveAsync(params object[] rows)
    {
        await using var scope = Services.CreateAsyncScope();
        var db = (DbContext)scope.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>();
        db.AddRange(rows);
        await db.SaveChangesAsync();
    }

    /// <summary>The rows of an identity user in a new tenant, its application user and its grants.</summary>
    internal static (Guid Id, ApplicationUser User, object[] Rows) NewUser(TenantType tenantType, params Grant[] grants)
    {
        var tenant = new Tenant { Identifier = "tenant", Name = "Tenant", Type = tenantType };
        var identity = new IdentityUser { Id = Guid.NewGuid(), TenantId = tenant.Id, Email = "user@example.org", Tenant = tenant };
        // The application user's e-mail is built from the identity id, so it differs for every
        // user. The identity e-mail is the same for all of them.
        var user = new ApplicationUser { Id = Guid.NewGuid(), TenantId = tenant.Id, Email = $"{identity.Id}@example.org", IdentityUserId = identity.Id };
        return (identity.Id, user,
        [
            identity, user, .. grants.Select(g => new ApplicationUserRole
            {
                ApplicationUser = user, PermissionRoleType = g.Role, ClientId = g.Client, OperationId = g.Operation, Module = g.Module
            })
        ]);
    }

    public async Task<Guid> AddUserAsync(TenantType tenantType, params Grant[] grants)
    {
        var (id, _, rows) = NewUser(tenantType, grants);
        await SaveAsync(rows);
        return id;
    }

    /// <summary>
    /// Claims are added only for arguments that are not null. The non-empty authentication type
    /// "test" makes the identity authenticated even when it has no claims.
    /// </summary>
    public static ClaimsPrincipal Principal(Guid? identityUserId, string? clientId = null) =>
        new(new ClaimsIdentity(
        [
            .. identityUserId is { } id ? [new Claim(ClaimsPrincipalExtensions.IdentityUserIdClaimType, id.ToString())] : Array.Empty<Claim>(),
            .. clientId is null ? [] : new[] { new Claim(Constants.JwtClientId, clientId) }
        ], "test"));

    /// <summary>The evaluator's answer, in a scope of its own as a request would have.</summary>
    public async Task<bool> IsAuthorizedAsync(ClaimsPrincipal principal, PermissionType permission, PermissionScope scope)
    {
        // A fresh scope for each call, as each request would have, so scoped authorization state
        // does not carry over from one check to the next.
        await using var services = Services.CreateAsyncScope();
        return await services.ServiceProvider.GetRequiredService<IPermissionEvaluator>()
            .IsAuthorizedAsync(principal, permission, scope, CancellationToken.None);
    }
}

/// <summary>
/// Classes marked with this collection name share one DatabaseFixture and run one at a time.
/// </summary>
[CollectionDefinition(Name)]
public sealed class DatabaseCollection : ICollectionFixture<DatabaseFixture>
{
    public const string Name = "database";
}
