/*
 * Authorization handler for PermissionRequirement. It fails unauthenticated users and any resource
 * that is not an HttpContext, builds the shared request context from the HttpContext, then asks
 * PermissionService about either the SSO user or the application client. A request with neither id
 * fails.
 */
using dalrimex.Core.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authorization.Policy;
using Microsoft.AspNetCore.Http;

namespace solneVik.Permissions.Infrastructure.Implementations;


internal sealed class PermissionAuthorizationHandler(
    PermissionService permissionService,
    HttpRequestAuthorizationContext authzHttpContext) : AuthorizationHandler<PermissionRequirement>
{
    private readonly PermissionService _permissionService = permissionService;
    private readonly HttpRequestAuthorizationContext _authzHttpContext = authzHttpContext;

    protected override async Task HandleRequirementAsync(
       AuthorizationHandlerContext context,
       PermissionRequirement requirement)
    {
        if (context.User.Identity?.IsAuthenticated != true)
        {
            context.Fail();
            return;
        }

        // Route values and the path are read from the HttpContext, so any other resource type
        // fails.
        if (context.Resource is not HttpContext http)
        {
            context.Fail();
            return;
        }

        // Build only reads the first request this instance sees; later calls reuse that context.
        _authzHttpContext.Build(http);

        // The user id is checked first, so a principal carrying both an SSO user id and a client
        // id is judged as a user only.
        if (_authzHttpContext.Context.IsUser)
        {
            var isAuthorized = await _permissionService.IsAuthorizedUserAsync(
                _authzHttpContext.Context.SsoUserId!.Value,
                requirement,
                http.RequestAborted);

            if (isAuthorized)
                context.Succeed(requirement);
            else
                context.Fail();

            return;
        }

        if (_authzHttpContext.Context.IsApplication)
        {
            var isAuthorized = await _permissionService.IsAuthorizedClientAsync(
               _authzHttpContext.Context.ApplicationClientId!,
               requirement,
               http.RequestAborted);

            if (isAuthorized)
                context.Succeed(requirement);
            else
                context.Fail();
            return;
        }


        // Neither id means anonymous, as the table in RequestContext shows, and anonymous requests
        // always fail here.
        context.Fail();
    }
}
