/*
 * Read-only query surface over authorization data, where each member is an IQueryable of a domain
 * interface. Callers compose LINQ filters, joins and projections on these sets, and nothing runs
 * until the result is enumerated. The sets cover roles with their hierarchy links and permissions,
 * module whitelists, users and clients with their role links, identity users and tenants, and
 * platform, module, license, contract, operation, community, event and participant data. No member
 * has a setter, and nothing here adds, removes or saves records.
 */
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
using solneVik.Permissions.Domain.Permissions;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.SSO.Core.Domain.IdentityUsers;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.Permissions.Infrastructure;

public interface IAuthorizationReadDbContext
{
    public IQueryable<IPermissionRoleWithNavigation> PermissionRoles { get; }

    public IQueryable<IPermission> Permissions { get; }

    /// <summary>
    /// Hierarchy links as a set of their own, for queries that start from a link rather than from a
    /// role.
    /// </summary>
    public IQueryable<IPermissionRoleHierarchyWithNavigation> PermissionRoleHierarchies { get; }

    public IQueryable<IApplicationUserRoleWithNavigation> ApplicationUserRoles { get; }

    public IQueryable<IApplicationUser> ApplicationUsers { get; }

    public IQueryable<IApplicationClientRoleWithNavigation> ApplicationClientRoles { get; }

    public IQueryable<IApplicationClient> ApplicationClients { get; }

    public IQueryable<IIdentityUserWithNavigation> IdentityUsers { get; }

    public IQueryable<ITenant> Tenants { get; }

    public IQueryable<IClient> Clients { get; }

    public IQueryable<IOperationPlatformModuleVersionWithNavigation> OperationPlatformModuleVersions { get; }

    public IQueryable<IPlatformModuleVersionWithNavigation> PlatformModuleVersions { get; }

    public IQueryable<IPlatform> Platforms { get; }

    public IQueryable<IModule> Modules { get; }

    /// <summary>
    /// Entries here can be filtered by module, whitelisted module and permission type together.
    /// </summary>
    public IQueryable<IPermissionModuleWhitelist> PermissionModuleWhitelists { get; }

    public IQueryable<ILicensePlatformModuleVersionWithNavigation> LicensePlaformModuleVersions { get; }

    public IQueryable<ILicenseWithNavigation> Licenses { get; }

    public IQueryable<IContractWithNavigation> Contracts { get; }

    public IQueryable<IOperation> Operations { get; }

    public IQueryable<ICommunity> Communities { get; }

    public IQueryable<IEvent> Events { get; }

    /// <summary>
    /// Participants come typed with navigation and permissions, so these can be queried without a
    /// separate join.
    /// </summary>
    public IQueryable<IParticipantWithNavigationAndPermissions> Participants { get; }
}
