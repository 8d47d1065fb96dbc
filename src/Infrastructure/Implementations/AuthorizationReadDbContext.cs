/*
 * Exposes permission, SSO and agency entities from one PostgreSQL database as LINQ sets through
 * IAuthorizationReadDbContext. Each entity has an internal DbSet that EF Core maps, paired with an
 * explicit interface member that returns the same set typed as a domain interface. Callers can
 * therefore compose queries without seeing the concrete model classes. OnModelCreating builds the
 * model from the matching entity configurations in this assembly, then runs a naming convention
 * pass. EF Core caches that model, so this runs once per context type rather than once per
 * instance.
 */
using System;
using System.Linq;
using Ardalis.Specification;
using Microsoft.EntityFrameworkCore;
using dalrimex.Agency.Core.Domain.Clients;
using dalrimex.Agency.Core.Domain.Contracts;
using dalrimex.Agency.Core.Domain.LicensePlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Licenses;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Agency.Core.Domain.OperationPlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Operations;
using dalrimex.Agency.Core.Domain.PlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Platforms;
using solneVik.Permissions.Domain.ApplicationClientRoles;
using solneVik.Permissions.Domain.ApplicationClients;
using solneVik.Permissions.Domain.ApplicationUserRoles;
using solneVik.Permissions.Domain.ApplicationUsers;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.Permissions.Domain.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Registration;
using solneVik.Permissions.Infrastructure.Implementations.Model.Sso;
using solneVik.SSO.Core.Domain.IdentityUsers;
using solneVik.SSO.Core.Domain.Tenants;
using dalrimex.Core.Extensions.Persistence;
using solneVik.Permissions.Persistence;
using solneVik.Permissions.Persistence.Agency;

namespace solneVik.Permissions.Infrastructure.Implementations;

internal sealed class AuthorizationReadDbContext(DbContextOptions<AuthorizationReadDbContext> options) : DbContext(options), IAuthorizationReadDbContext
{
    /// <summary>
    /// These members are reachable only through IAuthorizationReadDbContext and return the DbSet
    /// below unchanged, so a query started from them is still translated to SQL by EF Core. For
    /// example, an IPermissionRoleWithNavigation element here is a PermissionRole at runtime.
    /// </summary>
    IQueryable<IPermissionRoleWithNavigation> IAuthorizationReadDbContext.PermissionRoles => PermissionRoles;
    internal DbSet<PermissionRole> PermissionRoles { get; set; }
    IQueryable<IPermission> IAuthorizationReadDbContext.Permissions => Permissions;
    internal DbSet<Permission> Permissions { get; set; }
    IQueryable<IPermissionRoleHierarchyWithNavigation> IAuthorizationReadDbContext.PermissionRoleHierarchies => PermissionRoleHierarchies;
    internal DbSet<PermissionRoleHierarchy> PermissionRoleHierarchies { get; set; }
    IQueryable<IApplicationUserRoleWithNavigation> IAuthorizationReadDbContext.ApplicationUserRoles => ApplicationUserRoles;
    internal DbSet<ApplicationUserRole> ApplicationUserRoles { get; set; }
    IQueryable<IApplicationUser> IAuthorizationReadDbContext.ApplicationUsers => ApplicationUsers;
    internal DbSet<ApplicationUser> ApplicationUsers { get; set; }
    IQueryable<IApplicationClientRoleWithNavigation> IAuthorizationReadDbContext.ApplicationClientRoles => ApplicationClientRoles;
    internal DbSet<ApplicationClientRole> ApplicationClientRoles { get; set; }
    IQueryable<IApplicationClient> IAuthorizationReadDbContext.ApplicationClients => ApplicationClients;
    internal DbSet<ApplicationClient> ApplicationClients { get; set; }

    /// <summary>
    /// The SSO types IdentityUser and Tenant live in the same context as the permission and agency
    /// types, so one LINQ query can join across all of them and is translated into a single SQL
    /// statement.
    /// </summary>
    IQueryable<IIdentityUserWithNavigation> IAuthorizationReadDbContext.IdentityUsers => IdentityUsers;
    internal DbSet<IdentityUser> IdentityUsers { get; set; }

    IQueryable<ITenant> IAuthorizationReadDbContext.Tenants => Tenants;
    internal DbSet<Tenant> Tenants { get; set; }

    IQueryable<IClient> IAuthorizationReadDbContext.Clients => Clients;
    internal DbSet<Client> Clients { get; set; }

    IQueryable<IOperationPlatformModuleVersionWithNavigation> IAuthorizationReadDbContext.OperationPlatformModuleVersions => OperationPlatformModuleVersions;
    internal DbSet<OperationPlatformModuleVersion> OperationPlatformModuleVersions { get; set; }

    IQueryable<IPlatformModuleVersionWithNavigation> IAuthorizationReadDbContext.PlatformModuleVersions => PlatformModuleVersions;
    internal DbSet<PlatformModuleVersion> PlatformModuleVersions { get; set; }

    IQueryable<IPlatform> IAuthorizationReadDbContext.Platforms => Platforms;
    internal DbSet<Platform> Platforms { get; set; }

    IQueryable<IModule> IAuthorizationReadDbContext.Modules => Modules;
    internal DbSet<Module> Modules { get; set; }

    IQueryable<IPermissionModuleWhitelist> IAuthorizationReadDbContext.PermissionModuleWhitelists => PermissionModuleWhitelists;
    internal DbSet<PermissionModuleWhitelist> PermissionModuleWhitelists { get; set; }

    IQueryable<ILicensePlatformModuleVersionWithNavigation> IAuthorizationReadDbContext.LicensePlaformModuleVersions => LicensePlaformModuleVersions;
    internal DbSet<LicensePlatformModuleVersion> LicensePlaformModuleVersions { get; set; }

    IQueryable<ILicenseWithNavigation> IAuthorizationReadDbContext.Licenses => Licenses;
    internal DbSet<License> Licenses { get; set; }

    IQueryable<IContractWithNavigation> IAuthorizationReadDbContext.Contracts => Contracts;
    internal DbSet<Contract> Contracts { get; set; }

    IQueryable<IOperation> IAuthorizationReadDbContext.Operations => Operations;
    internal DbSet<Operation> Operations { get; set; }

    IQueryable<ICommunity> IAuthorizationReadDbContext.Communities => Communities;
    internal DbSet<Community> Communities { get; set; }

    IQueryable<IEvent> IAuthorizationReadDbContext.Events => Events;
    internal DbSet<Event> Events { get; set; }

    IQueryable<IParticipantWithNavigationAndPermissions> IAuthorizationReadDbContext.Participants => Participants;
    internal DbSet<Participant> Participants { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Declares the uuid-ossp and unaccent extensions in the model, so migrations or schema
        // creation from this model enable them in the database.
        modelBuilder.HasPostgresExtension("uuid-ossp");
        modelBuilder.HasPostgresExtension("unaccent");

        // Only IEntityTypeConfiguration types whose namespace starts with the namespace of
        // ApplicationClientConfiguration<> are applied. Because this is a prefix match, nested
        // namespaces are included, while configurations elsewhere in the assembly are ignored.
        // Moving a configuration class out of that namespace tree silently drops its mapping.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(AuthorizationReadDbContext).Assembly, x => x.Namespace!.StartsWith(typeof(ApplicationClientConfiguration<>).Namespace!));

        // Called last, so the convention pass sees every entity type and property that the
        // configurations above added.
        modelBuilder.ApplyPostgresNamingConventions();
    }

}
