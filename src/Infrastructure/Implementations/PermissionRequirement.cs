/*
 * Describes what a permission policy requires: the permission, the tenant types it applies to, and
 * whether it is scoped to the identity user. Create builds the default requirement, which always
 * has Host scope, and adds Client scope and the identity-user flag when FrontOffice.Permissions
 * has an entry for the permission.
 */
using Microsoft.AspNetCore.Authorization;
using solneVik.Permissions.Domain;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.Permissions.Infrastructure.Implementations;

public sealed class PermissionRequirement : IAuthorizationRequirement
{
    public PermissionType RequiredPermission { get; init; }
    public List<TenantType> Scopes { get; init; } = [];
    public bool? IsIdentityUserScoped { get; set; }
    public PermissionRequirement()
    {
    }
    public PermissionRequirement(PermissionType requiredPermission, List<TenantType> scopes, bool? isIdentityUserScoped = null)
    {
        RequiredPermission = requiredPermission;
        Scopes = scopes;
        IsIdentityUserScoped = isIdentityUserScoped;
    }

    /// <summary>
    /// The requirement of the policy named after the permission.
    /// </summary>
    public static PermissionRequirement Create(PermissionType permission)
    {
        PermissionRequirement permissionRequirement = new()
        {
            RequiredPermission = permission,
            Scopes = [TenantType.Host]
        };

        // The dictionary value becomes IsIdentityUserScoped. A permission with no entry keeps it
        // null and stays Host-only.
        if (FrontOffice.Permissions.TryGetValue(permission, out var isIdentityUserScoped))
        {
            permissionRequirement.Scopes.Add(TenantType.Client);
            permissionRequirement.IsIdentityUserScoped = isIdentityUserScoped;
        }

        return permissionRequirement;
    }
}
