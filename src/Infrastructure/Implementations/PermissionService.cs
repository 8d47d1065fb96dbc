/*
 * Every check follows one path: a public entry point loads the grants of a user or API client, and
 * IsGrantedAsync loads the role graph. GetCountingRoleTypesAsync then keeps only the grants whose
 * client, operation and module fit the route, and GetPermissions collects the permissions of those
 * roles and every role below them. The route's scope comes from the injected
 * HttpRequestAuthorizationContext, except where a method builds a RequestContext from ids it was
 * given. Every database read goes through GetOrSetAsync, so all entries share one cache and one
 * set of entry options.
 */
using System.Security.Claims;
using dalrimex.Agency.Core.Domain.Modules;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using solneVik.Permissions.Configuration;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Domain.ApplicationEntityRoles;
using solneVik.Permissions.Domain.ApplicationUserRoles;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using solneVik.SSO.Core.Domain.Tenants;
using ZiggyCreatures.Caching.Fusion;
using RequestContext = solneVik.Permissions.Infrastructure.Implementations.HttpRequestAuthorizationContext.RequestContext;

namespace solneVik.Permissions.Infrastructure.Implementations;

/// <summary>
/// Decides from the role grants held in the database whether the user or API client of a request holds a
/// permission there. Every lookup is read through the "permissions" cache, under the key that
/// PermissionsCacheInvalidator removes.
/// </summary>
public sealed class PermissionService(
    IAuthorizationReadDbContext readDbContext,
    IFusionCacheProvider cacheProvider,
    HttpRequestAuthorizationContext authorizationContext,
    ILogger<PermissionService> logger) : IPermissionService
{
    /// <summary>
    /// Static, so every instance of the service shares one options object for every entry it
    /// writes.
    /// </summary>
    private static readonly FusionCacheEntryOptions EntryOptions = PermissionsCacheOptions.CreateEntryOptions();
    /// <summary>
    /// The named cache is resolved once, when the service is constructed.
    /// </summary>
    private readonly IFusionCache _cache = cacheProvider.GetCache(PermissionsCacheConstants.Name);

    /// <summary>
    /// A role as cached: the graph is rebuilt from the child ids, since the distributed layer's JSON keeps no
    /// shared references.
    /// </summary>
    private sealed record CachedRole(
        Guid Id, PermissionRoleType Type, PermissionSpaceType Space, string Name, string Description,
        bool IsRestrictedClient, bool IsRestrictedOperation, Permission[] Permissions, Guid[] ChildIds);

    /// <summary>
    /// An empty list of role types, or types that match no role, gives false.
    /// </summary>
    public bool HasPermission(
        IPermissionRoleWithNavigation[] permissionRoles,
        IEnumerable<PermissionRoleType> permissionRoleTypes,
        PermissionType permission) =>
        GetPermissions(permissionRoles, permissionRoleTypes).Contains(permission);

    /// <summary>
    /// The grants of one user are cached under that user's id. Include loads each grant's
    /// ApplicationUser with it, and the result is cast to the concrete ApplicationUserRole array
    /// before it is stored.
    /// </summary>
    public async Task<IApplicationUserRole[]> GetApplicationUserRolesAsync(Guid identityUserId, CancellationToken ct) =>
        await GetOrSetAsync(PermissionsCacheKeys.GetApplicationUserRoleKey(identityUserId), async token =>
            (await readDbContext.ApplicationUserRoles.AsNoTracking().Include(r => r.ApplicationUser)
                .Where(r => r.ApplicationUser.IdentityUserId == identityUserId).ToArrayAsync(token))
            .Cast<ApplicationUserRole>().ToArray(), ct);

    /// <summary>
    /// Gives an empty array when the live request has no single sign-on user id, or when
    /// IsAuthorizedClientOperationModuleAsync finds the module closed.
    /// </summary>
    public async Task<PermissionType[]> GetAuthorizedClientOperationModulePermissionsAsync(
        IApplicationUserPermission applicationUserPermission,
        CancellationToken ct)
    {
        if (authorizationContext.Context.SsoUserId is not { } identityUserId
            || !await IsAuthorizedClientOperationModuleAsync(applicationUserPermission, ct))
            return [];

        var module = applicationUserPermission.Module;
        // The scope comes from the given ids, not from the live route, and goes with an empty
        // principal. A given module stands alone; without one, every module of the technical
        // module is in scope.
        var request = new PermissionScope(
                applicationUserPermission.ClientId,
                applicationUserPermission.OperationId,
                Modules: module is { } m ? [m] : HttpRequestAuthorizationContext.GetModules(applicationUserPermission.TechnicalModuleType),
                TechnicalModule: applicationUserPermission.TechnicalModuleType)
            .ToRequestContext(new ClaimsPrincipal());
        var roles = await GetPermissionRolesAsync(ct);
        // The permission is null, so GetRequestModulesAsync applies no whitelist: only the modules
        // built above narrow the module-scoped grants.
        var roleTypes = await GetCountingRoleTypesAsync(await GetApplicationUserRolesAsync(identityUserId, ct), request, null, roles, ct);
        return [.. GetPermissions(roles, roleTypes)];
    }

    public async Task<IPermissionRoleWithNavigation[]> GetPermissionRolesAsync(CancellationToken ct)
    {
        // Flat records are cached rather than the object graph; the graph is rebuilt from them on
        // every call.
        var cached = await GetOrSetAsync(PermissionsCacheKeys.PermissionRolesKey, token =>
            readDbContext.PermissionRoles.Select(r => new CachedRole(
                    r.Id, r.Type, r.Space, r.Name, r.Description, r.IsRestrictedClient, r.IsRestrictedOperation,
                    r.Permissions.Select(p => new Permission(p.Type, p.IsExposed) { Id = p.Id }).ToArray(),
                    r.Children.Select(c => c.ChildId).ToArray()))
                .ToArrayAsync(token), ct);

        // Each call builds new PermissionRole objects, keyed by id so that children can be looked
        // up in the next pass.
        var roles = cached.ToDictionary(r => r.Id, r => new PermissionRole
        {
            Id = r.Id, Type = r.Type, Space = r.Space, Name = r.Name, Description = r.Description,
            IsRestrictedClient = r.IsRestrictedClient, IsRestrictedOperation = r.IsRestrictedOperation,
            Permissions = r.Permissions
        });
        // Children are linked only once all roles exist, so the order of the rows does not matter.
        // For example, role A with ChildIds [B] gets one hierarchy entry A→B, even if B came after
        // A. A child id with no role among the rows throws KeyNotFoundException.
        foreach (var role in cached)
            foreach (var childId in role.ChildIds)
                roles[role.Id].Children.Add(new PermissionRoleHierarchy(roles[role.Id], roles[childId]));

        return [.. roles.Values];
    }

    /// <summary>
    /// Null when no identity user row has the id; the projection to a nullable type makes
    /// FirstOrDefaultAsync give null rather than a default enum value.
    /// </summary>
    public Task<TenantType?> GetTenantTypeAsync(Guid identityUserId, CancellationToken ct) =>
        GetOrSetAsync(PermissionsCacheKeys.GetTenantKey(identityUserId), token =>
            readDbContext.IdentityUsers.Where(u => u.Id == identityUserId)
                .Select(u => (TenantType?)u.Tenant.Type).FirstOrDefaultAsync(token), ct);

    /// <summary>
    /// A null id gives null at once, with no cache lookup.
    /// </summary>
    public ValueTask<TenantType?> GetTenantTypeAsync(Guid? identityUserId, CancellationToken ct) =>
        identityUserId is { } id ? new(GetTenantTypeAsync(id, ct)) : ValueTask.FromResult<TenantType?>(null);

    /// <summary>
    /// No scope is applied: every grant of the user counts, whatever client, operation or module it
    /// is on.
    /// </summary>
    public async Task<bool> HasPermissionAsync(Guid identityUserId, PermissionType permission, CancellationToken ct) =>
        HasPermission(await GetPermissionRolesAsync(ct),
            (await GetApplicationUserRolesAsync(identityUserId, ct)).Select(r => r.PermissionRoleType), permission);

    /// <summary>
    /// Scoped to the given client and operation only. No technical module is set, so
    /// GetRequestModulesAsync returns null and a grant's module never narrows it.
    /// </summary>
    public async Task<bool> HasPermissionAsync(Guid identityUserId, PermissionType permission, Guid? clientId, Guid? operationId, CancellationToken ct) =>
        await IsGrantedAsync(await GetApplicationUserRolesAsync(identityUserId, ct),
            new PermissionScope(clientId, operationId).ToRequestContext(new ClaimsPrincipal()),
            permission, $"User {identityUserId}", ct);

    /// <summary>
    /// True when any grant's role type is one of the agency or account role types of the current
    /// role graph; an empty array gives false.
    /// </summary>
    public async Task<bool> IsAgencyOrAccountUserAsync(IApplicationUserRole[] applicationUserRoles, CancellationToken ct)
    {
        var roleTypes = (await GetPermissionRolesAsync(ct)).GetAgencyOrAccountPermissionRoles();
        return applicationUserRoles.Any(r => roleTypes.Contains(r.PermissionRoleType));
    }

    public async Task<bool> IsAgencyOrAccountUserAsync(Guid identityUserId, CancellationToken ct) =>
        await IsAgencyOrAccountUserAsync(await GetApplicationUserRolesAsync(identityUserId, ct), ct);

    /// <summary>
    /// The grants of an API client are cached under its token's client id and checked against the
    /// live request's scope.
    /// </summary>
    public async Task<bool> IsAuthorizedClientAsync(
        string jwtClientId,
        PermissionRequirement permissionRequirement,
        CancellationToken ct)
    {
        var grants = await GetOrSetAsync(PermissionsCacheKeys.GetApplicationClientRoleKey(jwtClientId), async token =>
            (await readDbContext.ApplicationClientRoles.AsNoTracking().Include(r => r.ApplicationClient)
                .Where(r => r.ApplicationClient.ClientId == jwtClientId).ToArrayAsync(token))
            .Cast<ApplicationClientRole>().ToArray(), ct);

        return await IsGrantedAsync(grants, authorizationContext.Context, permissionRequirement.RequiredPermission,
            $"API client {jwtClientId}", ct);
    }

    /// <summary>
    /// The module is open in the narrowest scope given: enabled on the operation, else licensed to the client;
    /// with neither, it is open. A null module stands for any module of the technical module.
    /// </summary>
    public async Task<bool> IsAuthorizedClientOperationModuleAsync(
        IApplicationUserPermission applicationUserPermission,
        CancellationToken ct)
    {
        // The operation wins when both ids are given: a client with the module licensed is not
        // enough if the operation does not enable it.
        ModuleType[] openModules;
        if (applicationUserPermission.OperationId is { } operationId)
            openModules = await GetOrSetAsync(PermissionsCacheKeys.GetOperationModulesKey(operationId), token =>
                readDbContext.OperationPlatformModuleVersions.Where(v => v.OperationId == operationId)
                    .Select(v => v.PlatformModuleVersion.Module.Type).Distinct().ToArrayAsync(token), ct);
        else if (applicationUserPermission.ClientId is { } clientId)
            openModules = await GetOrSetAsync(PermissionsCacheKeys.GetClientModulesKey(clientId), token =>
                readDbContext.LicensePlaformModuleVersions.Where(v => v.License.Contract.ClientId == clientId)
                    .Select(v => v.PlatformModuleVersion.Module.Type).Distinct().ToArrayAsync(token), ct);
        else
            return true;

        // Without a module, one module of the technical module being open is enough.
        return applicationUserPermission.Module is { } module
            ? openModules.Contains(module)
            : openModules.Intersect(HttpRequestAuthorizationContext.GetModules(applicationUserPermission.TechnicalModuleType)).Any();
    }

    public async Task<bool> IsAuthorizedUserAsync(Guid identityUserId, PermissionRequirement permissionRequirement, CancellationToken ct)
    {
        var permission = permissionRequirement.RequiredPermission;
        var tenantType = await GetTenantTypeAsync(identityUserId, ct);
        // A user with no tenant, or with a tenant type outside the requirement's scopes, is
        // refused before any grant is read.
        if (tenantType is not { } tenant || !permissionRequirement.Scopes.Contains(tenant))
        {
            logger.LogInformation("User {IdentityUserId} refused {Permission}: tenant type {TenantType} is outside the policy's scopes",
                identityUserId, permission, tenantType);
            return false;
        }

        // A client-tenant user reaches an identity-user scoped permission on a participant of their own.
        var request = authorizationContext.Context;
        // All four conditions are needed for this shortcut. IsIdentityUserScoped is compared with
        // true, so null counts as false. The participant check is cached per user and participant
        // pair. Without the shortcut, the usual grant check below decides.
        if (tenant == TenantType.Client && permissionRequirement.IsIdentityUserScoped == true
            && request.ParticipantId.Value is { } participantId
            && await GetOrSetAsync(PermissionsCacheKeys.GetIsParticipantKey(identityUserId, participantId), token =>
                readDbContext.Participants.AnyAsync(
                    p => p.Id == participantId && p.ApplicationUser.IdentityUserId == identityUserId, token), ct))
            return true;

        return await IsGrantedAsync(await GetApplicationUserRolesAsync(identityUserId, ct), request, permission,
            $"User {identityUserId}", ct);
    }

    private async Task<bool> IsGrantedAsync(
        IEnumerable<IApplicationEntityRole> grants, RequestContext request, PermissionType permission, string who,
        CancellationToken ct)
    {
        // The permission is passed on, so whitelist rows for it can widen the modules that a
        // module-scoped grant may carry.
        var roles = await GetPermissionRolesAsync(ct);
        var roleTypes = await GetCountingRoleTypesAsync(grants, request, permission, roles, ct);
        if (HasPermission(roles, roleTypes, permission))
            return true;

        // Count is the number of grants that counted for this route, duplicate role types
        // included, not the number of roles.
        logger.LogInformation("{Who} refused {Permission} on {RequestPath}: no role of the {Count} grants counting here holds it",
            who, permission, request.RequestPath, roleTypes.Count);
        return false;
    }

    /// <summary>
    /// The role types of the grants that count for the request: each scope a grant carries matches what the
    /// route names, and a scope the route does not name does not narrow it.
    /// </summary>
    private async Task<List<PermissionRoleType>> GetCountingRoleTypesAsync(
        IEnumerable<IApplicationEntityRole> grants, RequestContext request, PermissionType? permission,
        IPermissionRoleWithNavigation[] roles, CancellationToken ct)
    {
        // The module set is computed once and shared by every grant.
        var modules = await GetRequestModulesAsync(request, permission, ct);
        var counted = new List<PermissionRoleType>();
        foreach (var grant in grants)
        {
            // A grant whose type matches no role is treated as unrestricted for both client and
            // operation.
            var role = roles.FirstOrDefault(r => r.Type == grant.PermissionRoleType);
            // The checks short-circuit in this order, so the database lookups of the operation
            // check run only for grants that passed the client check. A grant with no module
            // passes the module check, and so does any grant when the route names no modules. For
            // example, a grant on module X on a route whose set is {Y} does not count.
            if (await MatchesClientAsync(grant, request, role?.IsRestrictedClient == true, ct)
                && await MatchesOperationAsync(grant, request, role?.IsRestrictedOperation == true, ct)
                && (grant.Module is not { } module || modules is null || modules.Contains(module)))
                counted.Add(grant.PermissionRoleType);
        }

        return counted;
    }

    /// <summary>
    /// The grant's client is the route's client, or owns the route's operation. A grant on an operation alone
    /// counts on a client route that names no operation only when the operation is one of that client's.
    /// </summary>
    private async Task<bool> MatchesClientAsync(IApplicationEntityRole grant, RequestContext request, bool isRestricted, CancellationToken ct)
    {
        // A route that names neither a client nor an operation leaves every grant in.
        if (!request.ClientId.IsPresent && !request.OperationId.IsPresent)
            return true;
        // A grant with no client fails on a client-restricted role. Otherwise it passes when it
        // has no operation, or when the route names an operation (MatchesOperationAsync then
        // decides), or when the route's client owns the grant's operation.
        if (grant.ClientId is not { } clientId)
            return !isRestricted && (grant.OperationId is not { } grantOperationId || request.OperationId.IsPresent
                || request.ClientId.Value is { } routeClientId && (await GetClientOperationIdsAsync(routeClientId, ct)).Contains(grantOperationId));
        // A route that names a client needs the same client; a present but null route client gives
        // false.
        if (request.ClientId.IsPresent)
            return request.ClientId.Value == clientId;

        // The route names only an operation: for example, a grant on client C passes on operation
        // O only if O is among C's operations.
        return request.OperationId.Value is { } operationId && (await GetClientOperationIdsAsync(clientId, ct)).Contains(operationId);
    }

    /// <summary>
    /// Cached per client, so that grant checks on the same client reuse one query.
    /// </summary>
    private Task<Guid[]> GetClientOperationIdsAsync(Guid clientId, CancellationToken ct) =>
        GetOrSetAsync(PermissionsCacheKeys.GetClientOperationIdsKey(clientId), token =>
            readDbContext.Operations.Where(o => o.ClientId == clientId).Select(o => o.Id).ToArrayAsync(token), ct);

    /// <summary>The grant's operation is the route's operation, or a community that the route's event belongs to.</summary>
    private async Task<bool> MatchesOperationAsync(IApplicationEntityRole grant, RequestContext request, bool isRestricted, CancellationToken ct)
    {
        // A route that names no operation leaves every grant in, operation-restricted roles
        // included.
        if (!request.OperationId.IsPresent)
            return true;
        // A grant with no operation passes unless its role is restricted to operations.
        if (grant.OperationId is not { } operationId)
            return !isRestricted;
        // The route names an operation but its value is null, so no grant's operation can match.
        if (request.OperationId.Value is not { } routeOperationId)
            return false;
        if (routeOperationId == operationId)
            return true;

        // The community lookup runs first and short-circuits: the list of the community's events
        // is read only when the grant's operation is a community. Both results are cached under
        // the grant's operation id.
        return await GetOrSetAsync(PermissionsCacheKeys.GetOperationIsCommunityKey(operationId), token =>
                   readDbContext.Communities.AnyAsync(c => c.Id == operationId, token), ct)
               && (await GetOrSetAsync(PermissionsCacheKeys.GetCommunityEventKey(operationId), token =>
                   readDbContext.Events.Where(e => e.CommunityId == operationId).Select(e => e.Id).ToArrayAsync(token), ct))
               .Contains(routeOperationId);
    }

    /// <summary>
    /// The modules a module-scoped grant may carry here: the request's, and those of the technical modules that
    /// a whitelist row opens for the request's technical module and the permission. Null when the route names
    /// no module.
    /// </summary>
    private async Task<HashSet<ModuleType>?> GetRequestModulesAsync(RequestContext request, PermissionType? permission, CancellationToken ct)
    {
        // A null result means the route names no modules, and the caller then lets any
        // module-scoped grant count.
        if (request.TechnicalModule is not { } technicalModule || request.Modules is null)
            return null;

        // Copied, so that UnionWith below never changes the request's own list.
        var modules = request.Modules.ToHashSet();
        // Without a permission, no whitelist row can apply.
        if (permission is null)
            return modules;

        // Every whitelist row is cached under one key, and the rows are filtered in memory.
        var whitelists = await GetOrSetAsync(PermissionsCacheKeys.PermissionModuleWhitelistsKey, token =>
            readDbContext.PermissionModuleWhitelists
                .Select(w => new PermissionModuleWhitelist(w.Module, w.WhitelistedModule, w.PermissionType))
                .ToArrayAsync(token), ct);
        // For example, with technical module T, modules {M} and permission P, a row (T, W, P)
        // widens the set to {M} plus the modules of W.
        foreach (var whitelist in whitelists.Where(w => w.Module == technicalModule && w.PermissionType == permission))
            modules.UnionWith(HttpRequestAuthorizationContext.GetModules(whitelist.WhitelistedModule));

        return modules;
    }

    /// <summary>The permissions of the roles of the given types and of every role below them, each role once.</summary>
    private static HashSet<PermissionType> GetPermissions(
        IEnumerable<IPermissionRoleWithNavigation> permissionRoles, IEnumerable<PermissionRoleType> permissionRoleTypes)
    {
        // Tracking ids makes the walk stop on cycles and expand a role reached through two parents
        // only once.
        var visited = new HashSet<Guid>();
        var permissions = new HashSet<PermissionType>();
        // The walk is depth-first and starts from every role whose type is given; types that match
        // no role add nothing.
        var pending = new Stack<IPermissionRoleWithNavigation>(permissionRoles.Where(r => permissionRoleTypes.Contains(r.Type)));
        while (pending.TryPop(out var role))
        {
            if (!visited.Add(role.Id))
                continue;
            permissions.UnionWith(role.Permissions.Select(p => p.Type));
            foreach (var child in role.Children)
                pending.Push(child.Child);
        }

        return permissions;
    }

    /// <summary>
    /// On a miss, the factory runs with the cache's token and its result is stored with the shared
    /// entry options.
    /// </summary>
    private async Task<T> GetOrSetAsync<T>(string key, Func<CancellationToken, Task<T>> factory, CancellationToken ct) =>
        await _cache.GetOrSetAsync(key, factory, EntryOptions, ct);
}
