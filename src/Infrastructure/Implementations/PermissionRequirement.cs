using Microsoft.AspNetCore.Authorization;
using solneVik.Permissions.Domain;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.Permissions.Infrastructure.Implementations;

public sealed class PermissionRequirement : IAuthorizationRequirement
{
    public PermissionType RequiredPermission { get; init; }
    public List<TenantType> Scopes { get; init; } = [];
    /// <summary>
    /// Null leaves identity-user scoping unspecified, distinct from an explicit false.
    /// </summary>
    public bool? IsIdentityUserScoped { get; set; }
    public PermissionRequirement()
    {
    }
    /// <summary>
    /// The scopes list is stored by reference, not copied.
    /// </summary>
    public PermissionRequirement(PermissionType requiredPermission, List<TenantType> scopes, bool? isIdentityUserScoped = null)
    {
        RequiredPermission = requiredPermission;
        Scopes = scopes;
        IsIdentityUserScoped = isIdentityUserScoped;
    }
}
