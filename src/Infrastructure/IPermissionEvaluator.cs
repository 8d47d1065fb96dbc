using System.Security.Claims;
using dalrimex.Agency.Core.Domain.Modules;
using solneVik.Permissions.Domain;

namespace solneVik.Permissions.Infrastructure;

/// <summary>
/// Evaluates authorization without an HttpContext or Minimal API endpoint metadata.
/// User and application identity come from explicit principal arguments/claims.
/// </summary>
public interface IPermissionEvaluator
{
    /// <summary>
    /// Returns false when the principal carries neither a user nor an application identity; the
    /// scope supplies what the route would otherwise provide.
    /// </summary>
    Task<bool> IsAuthorizedAsync(
        ClaimsPrincipal user,
        PermissionType permission,
        PermissionScope scope,
        CancellationToken cancellationToken);
}
