using System.Text.Json;
using System.Text.Json.Serialization;
using ZiggyCreatures.Caching.Fusion;

namespace solneVik.Permissions.Configuration;

/// <summary>
/// Entry settings and serializer settings of the permissions cache.
/// </summary>
internal static class PermissionsCacheOptions
{
    /// <summary>
    /// Entry lifetime for the permissions cache, in memory and in the distributed cache.
    /// </summary>
    private static readonly TimeSpan Expiration = TimeSpan.FromMinutes(5);

    /// <summary>Entry options with the cache lifetime, fail-safe off and serialization errors not rethrown.</summary>
    internal static FusionCacheEntryOptions CreateEntryOptions() =>
        new()
        {
            Duration = Expiration,
            DistributedCacheDuration = Expiration,
            IsFailSafeEnabled = false,
            ReThrowSerializationExceptions = false,
        };

    /// <summary>
    /// Serializer settings for cached values: cycles are ignored, required constructor parameters are enforced and
    /// enums are written and read as strings only.
    /// </summary>
    internal static readonly JsonSerializerOptions Json = new()
    {
        ReferenceHandler = ReferenceHandler.IgnoreCycles,
        RespectRequiredConstructorParameters = true,
        Converters = { new JsonStringEnumConverter(namingPolicy: null, allowIntegerValues: false) },
    };
}

/// <summary>
/// Compile-time constants for the permissions cache.
/// </summary>
public static class PermissionsCacheConstants
{
    /// <summary>FusionCache name and instance key everywhere downstream.</summary>
    public const string Name = "permissions";

    /// <summary>
    /// Prefix of the permissions cache keys.
    /// </summary>
    public const string KeyPrefix = "solnevik.permissions:";

    /// <summary>
    /// Connection name of the permissions cache.
    /// </summary>
    public const string ConnectionName = "solnevik.permissions";
}
