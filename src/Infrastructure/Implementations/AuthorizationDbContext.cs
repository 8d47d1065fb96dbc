/*
 * Implements the query interface above on Entity Framework Core. Internal DbSet properties hold
 * the concrete entity classes, and explicit interface members hand each set back typed as its
 * domain interface, so consumers that hold IAuthorizationDbContext cannot reach the DbSets or the
 * entity types. The options, including the provider and connection, arrive through the
 * constructor. Building the model takes three steps: register PostgreSQL extensions, apply the
 * entity configurations from this assembly, then apply the naming conventions.
 */
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;

using solneVik.Permissions.Domain.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Sso;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;
using solneVik.Permissions.Infrastructure.Implementations.Model.Registration;
using solneVik.Permissions.Persistence;

namespace solneVik.Permissions.Infrastructure.Implementations;

internal sealed class AuthorizationDbContext : DbContext, IAuthorizationDbContext
{
  /* PERMISSIONS */
  internal DbSet<PermissionRole> PermissionRoles { get; set; }
  internal DbSet<Model.Permissions.Permission> Permissions { get; set; }
  internal DbSet<PermissionRoleHierarchy> PermissionRoleHierarchies { get; set; }
  internal DbSet<ApplicationUserRole> ApplicationUserRoles { get; set; }
  internal DbSet<ApplicationUser> ApplicationUsers { get; set; }
  internal DbSet<ApplicationClientRole> ApplicationClientRoles { get; set; }
  internal DbSet<ApplicationClient> ApplicationClients { get; set; }
  /// <summary>
  /// Entity classes for the SSO and agency records come from this project's Model.Sso and
  /// Model.Agency namespaces, so they are mapped inside this context rather than borrowed from
  /// another one.
  /// </summary>
  internal DbSet<IdentityUser> IdentityUsers { get; set; }
  internal DbSet<Tenant> Tenants { get; set; }
  internal DbSet<Client> Clients { get; set; }
  internal DbSet<OperationPlatformModuleVersion> OperationPlatformModuleVersions { get; set; }
  internal DbSet<PlatformModuleVersion> PlatformModuleVersions { get; set; }
  internal DbSet<Platform> Platforms { get; set; }
  internal DbSet<Module> Modules { get; set; }
  internal DbSet<PermissionModuleWhitelist> PermissionModuleWhitelists { get; set; }
  internal DbSet<LicensePlatformModuleVersion> LicensePlaformModuleVersions { get; set; }
  internal DbSet<License> Licenses { get; set; }

  internal DbSet<Contract> Contracts { get; set; }
  internal DbSet<Operation> Operations { get; set; }
  internal DbSet<Community> Communities { get; set; }
  internal DbSet<Event> Events { get; set; }

  /* PARTICIPANTS */
  internal DbSet<Participant> Participants { get; set; }

  /// <summary>
  /// This compiles because DbSet&lt;T&gt; is an IQueryable&lt;T&gt;, IQueryable&lt;out T&gt; is
  /// covariant, and each entity class implements the interface named on the left. Queries written
  /// against the interface still run through this context and are translated to SQL.
  /// </summary>
  IQueryable<Domain.PermissionRoles.IPermissionRoleWithNavigation> IAuthorizationDbContext.PermissionRoles => this.PermissionRoles;
  IQueryable<IPermission> IAuthorizationDbContext.Permissions => this.Permissions;
  IQueryable<Domain.PermissionRoles.IPermissionRoleHierarchyWithNavigation> IAuthorizationDbContext.PermissionRoleHierarchies => PermissionRoleHierarchies;
  IQueryable<Domain.ApplicationUserRoles.IApplicationUserRoleWithNavigation> IAuthorizationDbContext.ApplicationUserRoles => ApplicationUserRoles;
  IQueryable<Domain.ApplicationUsers.IApplicationUser> IAuthorizationDbContext.ApplicationUsers => ApplicationUsers;
  IQueryable<Domain.ApplicationClientRoles.IApplicationClientRoleWithNavigation> IAuthorizationDbContext.ApplicationClientRoles => ApplicationClientRoles;
  IQueryable<Domain.ApplicationClients.IApplicationClient> IAuthorizationDbContext.ApplicationClients => ApplicationClients;
  IQueryable<solneVik.SSO.Core.Domain.IdentityUsers.IIdentityUserWithNavigation> IAuthorizationDbContext.IdentityUsers => IdentityUsers;
  IQueryable<solneVik.SSO.Core.Domain.Tenants.ITenant> IAuthorizationDbContext.Tenants => Tenants;
  IQueryable<dalrimex.Agency.Core.Domain.Clients.IClient> IAuthorizationDbContext.Clients => Clients;
  IQueryable<dalrimex.Agency.Core.Domain.OperationPlatformModuleVersions.IOperationPlatformModuleVersionWithNavigation> IAuthorizationDbContext.OperationPlatformModuleVersions => OperationPlatformModuleVersions;
  IQueryable<dalrimex.Agency.Core.Domain.PlatformModuleVersions.IPlatformModuleVersionWithNavigation> IAuthorizationDbContext.PlatformModuleVersions => PlatformModuleVersions;
  IQueryable<dalrimex.Agency.Core.Domain.Platforms.IPlatform> IAuthorizationDbContext.Platforms => Platforms;
  IQueryable<dalrimex.Agency.Core.Domain.Modules.IModule> IAuthorizationDbContext.Modules => Modules;
  IQueryable<IPermissionModuleWhitelist> IAuthorizationDbContext.PermissionModuleWhitelists => PermissionModuleWhitelists;
  IQueryable<dalrimex.Agency.Core.Domain.LicensePlatformModuleVersions.ILicensePlatformModuleVersionWithNavigation> IAuthorizationDbContext.LicensePlaformModuleVersions => LicensePlaformModuleVersions;
  IQueryable<dalrimex.Agency.Core.Domain.Licenses.ILicenseWithNavigation> IAuthorizationDbContext.Licenses => Licenses;
  IQueryable<dalrimex.Agency.Core.Domain.Contracts.IContractWithNavigation> IAuthorizationDbContext.Contracts => Contracts;
  IQueryable<dalrimex.Agency.Core.Domain.Operations.IOperation> IAuthorizationDbContext.Operations => Operations;
  IQueryable<dalrimex.Agency.Core.Domain.Operations.ICommunity> IAuthorizationDbContext.Communities => Communities;
  IQueryable<dalrimex.Agency.Core.Domain.Operations.IEvent> IAuthorizationDbContext.Events => Events;
  IQueryable<Domain.ApplicationUsers.IParticipantWithNavigationAndPermissions> IAuthorizationDbContext.Participants => this.Participants;

  /// <summary>
  /// Taking the generic options type lets dependency injection supply the options registered for
  /// this context in particular, even when other contexts are configured in the same container.
  /// </summary>
  public AuthorizationDbContext(DbContextOptions<AuthorizationDbContext> options)
    : base(options) { }

  protected override void OnModelCreating(ModelBuilder modelBuilder)
  {
    // Recording the extensions in the model makes migrations create them if they are absent.
    // uuid-ossp provides UUID generation functions, and unaccent provides accent-insensitive text
    // matching, which the configurations or queries can rely on.
    modelBuilder.HasPostgresExtension("uuid-ossp");
    modelBuilder.HasPostgresExtension("unaccent");
    // Only IEntityTypeConfiguration classes whose namespace begins with that of
    // ApplicationClientConfiguration<> are applied. This prefix match also takes in nested
    // namespaces below it, while configuration classes elsewhere in the assembly are ignored.
    modelBuilder.ApplyConfigurationsFromAssembly(
      typeof(AuthorizationDbContext).Assembly,
      x => x.Namespace.StartsWith(typeof(ApplicationClientConfiguration<>).Namespace!)
    );
    // This runs after the configurations, so whatever names it sets act on the model those
    // configurations have already built.
    modelBuilder.ApplyPostgresNamingConventions();
  }
}
