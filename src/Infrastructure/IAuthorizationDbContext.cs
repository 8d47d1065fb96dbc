/*
 * Declares a read-only query surface over authorization data. Each member hands out a domain
 * interface type as an IQueryable, so callers can compose LINQ filters and joins that the
 * underlying provider translates, without seeing the persistence entity classes. The sets cover
 * permissions and role hierarchies, user and client role assignments, identity users and tenants,
 * and agency clients, platforms, modules, licences, contracts, operations and participants. Every
 * member is a getter returning IQueryable, so nothing here adds, changes or saves data.
 */
using solneVik.Permissions.Domain.ApplicationClientRoles;
using solneVik.Permissions.Domain.ApplicationClients;
using solneVik.Permissions.Domain.ApplicationUserRoles;
using solneVik.Permissions.Domain.ApplicationUsers;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.Permissions.Domain.Permissions;

namespace solneVik.Permissions.Infrastructure;

public interface IAuthorizationDbContext
{
  IQueryable<IPermissionRoleWithNavigation> PermissionRoles { get; }
  IQueryable<IPermission> Permissions { get; }
  IQueryable<IPermissionRoleHierarchyWithNavigation> PermissionRoleHierarchies { get; }
  IQueryable<IApplicationUserRoleWithNavigation> ApplicationUserRoles { get; }
  IQueryable<IApplicationUser> ApplicationUsers { get; }
  IQueryable<IApplicationClientRoleWithNavigation> ApplicationClientRoles { get; }
  IQueryable<IApplicationClient> ApplicationClients { get; }

  /// <summary>
  /// These sets use interfaces from the SSO and agency namespaces, spelled out in full, so
  /// permission queries can join to those records inside one query.
  /// </summary>
  IQueryable<SSO.Core.Domain.IdentityUsers.IIdentityUserWithNavigation> IdentityUsers { get; }
  IQueryable<SSO.Core.Domain.Tenants.ITenant> Tenants { get; }
  IQueryable<dalrimex.Agency.Core.Domain.Clients.IClient> Clients { get; }
  IQueryable<dalrimex.Agency.Core.Domain.OperationPlatformModuleVersions.IOperationPlatformModuleVersionWithNavigation> OperationPlatformModuleVersions { get; }
  IQueryable<dalrimex.Agency.Core.Domain.PlatformModuleVersions.IPlatformModuleVersionWithNavigation> PlatformModuleVersions { get; }
  IQueryable<dalrimex.Agency.Core.Domain.Platforms.IPlatform> Platforms { get; }
  IQueryable<dalrimex.Agency.Core.Domain.Modules.IModule> Modules { get; }
  IQueryable<IPermissionModuleWhitelist> PermissionModuleWhitelists { get; }
  IQueryable<dalrimex.Agency.Core.Domain.LicensePlatformModuleVersions.ILicensePlatformModuleVersionWithNavigation> LicensePlaformModuleVersions { get; }
  IQueryable<dalrimex.Agency.Core.Domain.Licenses.ILicenseWithNavigation> Licenses { get; }

  IQueryable<dalrimex.Agency.Core.Domain.Contracts.IContractWithNavigation> Contracts { get; }
  IQueryable<dalrimex.Agency.Core.Domain.Operations.IOperation> Operations { get; }
  IQueryable<dalrimex.Agency.Core.Domain.Operations.ICommunity> Communities { get; }
  IQueryable<dalrimex.Agency.Core.Domain.Operations.IEvent> Events { get; }

  IQueryable<IParticipantWithNavigationAndPermissions> Participants { get; }
}
