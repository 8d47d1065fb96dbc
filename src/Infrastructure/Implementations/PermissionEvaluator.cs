/*
 * Checks a permission outside an HTTP request by turning the principal and scope into the same
 * request context the route path builds, then asking a PermissionService made for this one call. A
 * user identity is checked by its SSO user id, otherwise an application identity by its client id,
 * and a principal that is neither is denied.
 */
using System.Security.Claims;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Core.Extensions;
using Microsoft.Extensions.Logging;
using solneVik.Permissions.Domain;

namespace solneVik.Permissions.Infrastructure.Implementations;

/// <summary>
/// Evaluates persisted permissions from explicit user or application identity and a permission scope.
/// </summary>
internal sealed class PermissionEvaluator(
    IAuthorizationReadDbContext readDbContext,
    ZiggyCreatures.Caching.Fusion.IFusionCacheProvider cacheProvider,
    ILogger<PermissionService> logger) : IPermissionEvaluator
{
    public async Task<bool> IsAuthorizedAsync(
        ClaimsPrincipal user,
        PermissionType permission,
        PermissionScope scope,
        CancellationToken cancellationToken)
    {
        var context = new HttpRequestAuthorizationContext();
        context.Build(scope.ToRequestContext(user));
        var service = new PermissionService(readDbContext, cacheProvider, context, logger);
        var permissionRequirement = PermissionRequirement.Create(permission);

        // The user branch is tested first, so a context reporting both identities is evaluated as
        // a user only; the && below skips the client lookup when there is no application identity.
        if (context.Context.IsUser)
            return await service.IsAuthorizedUserAsync(context.Context.SsoUserId!.Value, permissionRequirement, cancellationToken);

        return context.Context.IsApplication
               && await service.IsAuthorizedClientAsync(context.Context.ApplicationClientId, permissionRequirement, cancellationToken);
    }
}
