/*
 * Removes single entries from the permissions FusionCache after business data changes, so the next
 * read has to load them again. Each public method builds its key with PermissionsCacheKeys and
 * hands it to RemoveAsync, which removes it with one shared entry options instance. The cache is
 * looked up once, by the shared permissions cache name, when the invalidator is constructed.
 */
using solneVik.Permissions.Configuration;
using ZiggyCreatures.Caching.Fusion;

namespace solneVik.Permissions.Infrastructure.Implementations;

/// <summary>
/// Removes permissions cache entries made stale by a business change. Every method removes one key.
/// </summary>
public sealed class PermissionsCacheInvalidator
{
    private readonly IFusionCache _cache;

    public PermissionsCacheInvalidator(IFusionCacheProvider cacheProvider)
    {
        _cache = cacheProvider.GetCache(PermissionsCacheConstants.Name);
    }

    /// <summary>
    /// ClientIdsKey is one fixed key rather than a per-client key, so this drops the whole cached
    /// client id list at once.
    /// </summary>
    public ValueTask InvalidateClientsAsync(
        CancellationToken cancellationToken) =>
        RemoveAsync(PermissionsCacheKeys.ClientIdsKey);

    public ValueTask InvalidateClientOperationsAsync(
        Guid clientId, CancellationToken cancellationToken) =>
        RemoveAsync(PermissionsCacheKeys.GetClientOperationIdsKey(clientId));

    public ValueTask InvalidateCommunityEventsAsync(
        Guid communityId, CancellationToken cancellationToken) =>
        RemoveAsync(PermissionsCacheKeys.GetCommunityEventKey(communityId));

    public ValueTask InvalidateOperationModulesAsync(
        Guid operationId, CancellationToken cancellationToken) =>
        RemoveAsync(PermissionsCacheKeys.GetOperationModulesKey(operationId));

    /// <summary>
    /// The key is the Guid's default text, so it only matches entries whose key was built from the
    /// same Guid value.
    /// </summary>
    public ValueTask InvalidateApplicationUserRolesAsync(
        Guid identityUserId, CancellationToken cancellationToken) =>
        RemoveAsync(PermissionsCacheKeys.GetApplicationUserRoleKey(identityUserId));

    public ValueTask InvalidateApplicationClientRolesAsync(
        string jwtClientId, CancellationToken cancellationToken) =>
        RemoveAsync(PermissionsCacheKeys.GetApplicationClientRoleKey(jwtClientId));

    /// <summary>
    /// Every removal uses the options from PermissionsCacheOptions, with the same five-minute
    /// durations and fail-safe off.
    /// </summary>
    private ValueTask RemoveAsync(string key) =>
        _cache.RemoveAsync(key, _cacheOptions);

    // The same permissions cache entry options at every removal.
    private static readonly FusionCacheEntryOptions _cacheOptions =
        PermissionsCacheOptions.CreateEntryOptions();
}
