/*
 * Declares the permission checks and lookups that authorization code depends on. Some methods take
 * an identity user id and must resolve roles themselves. Others take roles, role types or a user
 * permission the caller already holds, so that data can be reused across checks. Tenant type
 * results are nullable.
 */
using solneVik.Permissions.Domain;
using solneVik.Permissions.Domain.ApplicationUserRoles;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.Permissions.Infrastructure.Implementations;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.Permissions.Infrastructure;

public interface IPermissionService
{
    /// <summary>
    /// Synchronous check over already loaded roles, such as those returned by
    /// GetPermissionRolesAsync, so it awaits nothing.
    /// </summary>
    bool HasPermission(
        IPermissionRoleWithNavigation[] permissionRoles,
        IEnumerable<PermissionRoleType> permissionRoleTypes,
        PermissionType permission);

    Task<IApplicationUserRole[]> GetApplicationUserRolesAsync(Guid identityUserId, CancellationToken ct);

    Task<PermissionType[]> GetAuthorizedClientOperationModulePermissionsAsync(
        IApplicationUserPermission applicationUserPermission,
        CancellationToken ct);

    Task<IPermissionRoleWithNavigation[]> GetPermissionRolesAsync(CancellationToken ct);

    Task<TenantType?> GetTenantTypeAsync(Guid identityUserId, CancellationToken ct);

    /// <summary>
    /// Accepts a nullable id and returns a ValueTask, so an implementation can complete without
    /// allocating a Task.
    /// </summary>
    ValueTask<TenantType?> GetTenantTypeAsync(Guid? identityUserId, CancellationToken ct);

    Task<bool> HasPermissionAsync(Guid identityUserId, PermissionType permission, CancellationToken ct);

    /// <summary>
    /// Overload adding optional client and operation ids alongside the permission.
    /// </summary>
    Task<bool> HasPermissionAsync(Guid identityUserId, PermissionType permission, Guid? clientId, Guid? operationId, CancellationToken ct);

    Task<bool> IsAgencyOrAccountUserAsync(IApplicationUserRole[] applicationUserRoles, CancellationToken ct);

    Task<bool> IsAgencyOrAccountUserAsync(Guid identityUserId, CancellationToken ct);

    Task<bool> IsAuthorizedClientAsync(
        string jwtClientId,
        PermissionRequirement permissionRequirement,
        CancellationToken ct);

    Task<bool> IsAuthorizedClientOperationModuleAsync(
        IApplicationUserPermission applicationUserPermission,
        CancellationToken ct);

    Task<bool> IsAuthorizedUserAsync(Guid identityUserId, PermissionRequirement permissionRequirement, CancellationToken ct);
}
