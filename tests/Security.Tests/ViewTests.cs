/*
 * An integration test against a real PostgreSQL database builds the five application-user views
 * from their SQL definitions over hand-made source tables, inserts one user with two roles, and
 * refreshes the views. It then reads the views through EF Core using the permission
 * specifications. The test checks that each role becomes its own row in the client view, that the
 * account view yields one row, and that the agency view stays empty. The private context and the
 * Read helper exist only to serve this flow.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using solneVik.Permissions.Domain.Views;
using solneVik.Permissions.Domain.Views.Specifications;
using solneVik.Permissions.Persistence.Views;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Core.Extensions.Persistence;
using Ardalis.Specification;

namespace solneVik.Permissions.Tests;

public sealed class ViewTests
{
    /// <summary>A caller's context that maps the five views.</summary>
    private sealed class ViewsContext(DbContextOptions<ViewsContext> options) : DbContext(options)
    {
        /// <summary>
        /// The view mappings are configured first, and the Postgres naming conventions are applied
        /// afterwards, so they cover the entities those mappings added.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ConfigureApplicationUserViews();
            modelBuilder.ApplyPostgresNamingConventions();
        }
    }

    /// <summary>
    /// Applies only the specification's Where filters, in order, starting from the whole set of the
    /// view. Each filter is written against the base view type, so Cast brings the query back to
    /// TView. A specification with no filters returns every row.
    /// </summary>
    private static IQueryable<TView> Read<TView>(ViewsContext db, Specification<ApplicationUserView> specification)
        where TView : ApplicationUserView =>
        specification.WhereExpressions.Aggregate(db.Set<TView>().AsQueryable(),
            (query, where) => query.Where(where.Filter).Cast<TView>());

    [Fact]
    public async Task The_views_built_from_their_definitions_are_read_through_the_specifications()
    {
        // Points at a separate database named security_views on the fixture's server. The
        // permission enums are registered on the data source so that Npgsql can read the enum
        // columns.
        var sources = new NpgsqlDataSourceBuilder(new NpgsqlConnectionStringBuilder(DatabaseFixture.Postgres) { Database = "security_views" }.ConnectionString);
        sources.RegisterPermissionsEnums();
        await using var dataSource = sources.Build();
        await using var db = new ViewsContext(new DbContextOptionsBuilder<ViewsContext>()
            .UseNpgsql(dataSource, options => options.MapPermissionsEnums()).Options);
        // Dropping the database before creating it means every run starts empty, and the ALTER
        // TYPE and CREATE SCHEMA steps below never meet leftovers from an earlier run.
        await db.Database.EnsureDeletedAsync();
        await db.Database.EnsureCreatedAsync();

        // The tables as the definitions read them: an older layout, whose role type also has module_read_only.
        await db.Database.ExecuteSqlRawAsync("ALTER TYPE permissions.permission_role_type ADD VALUE 'module_read_only'");
        await db.Database.ExecuteSqlRawAsync("""
            CREATE SCHEMA sso;
            CREATE TABLE sso.tenant (id text PRIMARY KEY, type text NOT NULL);
            CREATE TABLE public.application_user (id uuid PRIMARY KEY, tenant_id text NOT NULL, email text NOT NULL,
                firstname text, lastname text, identity_user_id uuid);
            CREATE TABLE public.application_user_role (id uuid PRIMARY KEY, application_user_id uuid NOT NULL,
                permission_role_type permissions.permission_role_type NOT NULL, client_id uuid, operation_id uuid, module text);
            """);
        string[] views =
        [
            AgencyApplicationUserViewConfiguration.Definition, AccountApplicationUserViewConfiguration.Definition,
            ClientApplicationUserViewConfiguration.Definition, OperationApplicationUserViewConfiguration.Definition,
            ModuleApplicationUserViewConfiguration.Definition
        ];
        // Each definition runs as raw SQL against the tables above, so it must match their column
        // names and types.
        foreach (var definition in views)
            await db.Database.ExecuteSqlRawAsync(definition);

        // One user gets two roles: an account_manager role on one client for the Registration
        // module, and a client_basic role on another client for the Document module.
        Guid user = Guid.NewGuid(), role = Guid.NewGuid(), client = Guid.NewGuid(), basic = Guid.NewGuid(), otherClient = Guid.NewGuid();
        await db.Database.ExecuteSqlAsync($"INSERT INTO sso.tenant VALUES ('office', 'back_office')");
        await db.Database.ExecuteSqlAsync(
            $"INSERT INTO public.application_user (id, tenant_id, email) VALUES ({user}, 'office', 'manager@example.org')");
        await db.Database.ExecuteSqlAsync(
            $"""
             INSERT INTO public.application_user_role (id, application_user_id, permission_role_type, client_id, module)
             VALUES ({role}, {user}, 'account_manager'::permissions.permission_role_type, {client}, {ModuleType.Registration.ToString()}),
                    ({basic}, {user}, 'client_basic'::permissions.permission_role_type, {otherClient}, {ModuleType.Document.ToString()})
             """);
        // A materialized view keeps the rows from its last refresh, so the rows inserted above
        // show up only after this step.
        foreach (var view in new[] { "agency", "account", "client", "operation", "module" })
            await db.Database.ExecuteSqlRawAsync("REFRESH MATERIALIZED VIEW public." + view + "_application_user");

        // A tracking query, as a caller reads by default: each of the user's roles comes back as its own row.
        var shown = (await Read<ClientApplicationUserView>(db, new ApplicationUserViewByEmailSpec("manager@example.org")).ToListAsync()).OrderBy(v => v.Module);
        // The account_manager role comes back as ClientManager, inherited and not visible. The
        // client_basic role stays ClientBasic, not inherited and visible. The expected order
        // assumes Registration sorts before Document in ModuleType.
        Assert.Equal([(role, client, ModuleType.Registration, PermissionRoleType.ClientManager, true, false),
                (basic, otherClient, ModuleType.Document, PermissionRoleType.ClientBasic, false, true)],
            shown.Select(v => (v.ApplicationUserRoleId, v.ClientId!.Value, v.Module!.Value, v.RoleType, v.IsInherited, v.IsVisible)));
        // Firstname was never inserted, so it reads as null on every row.
        Assert.All(shown, v => Assert.Equal((user, (string?)null), (v.Id, v.Firstname)));
        Assert.Equal(PermissionRoleType.AccountManager,
            Assert.Single(await Read<AccountApplicationUserView>(db, new ApplicationUserViewByIdSpec(user)).ToListAsync()).RoleType);
        // The agency view yields nothing for this user, even though the user has roles.
        Assert.Empty(await Read<AgencyApplicationUserView>(db, new ApplicationUserViewByIdSpec(user)).ToListAsync());
    }
}
