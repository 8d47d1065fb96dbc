/*
 * Builds the cache keys and the shared five-minute lifetime for cached permission data. Each key
 * joins a fixed prefix or suffix with an id, so entries for different kinds of data and different
 * ids stay apart.
 */
namespace solneVik.Permissions.Configuration;

public static class PermissionsCacheHelper
{
    public static readonly TimeSpan CacheExpiration = TimeSpan.FromMinutes(5);
    public const string PermissionRolesKey = "PermissionRoles";
    public const string PermissionModuleWhitelistsKey = "PermissionModuleWhitelists";
    public const string ClientIdsKey = "ClientIds";

    public static string GetTenantKey(Guid ssoUserId)
    {
        return $"Tenant-{ssoUserId}";
    }

    public static string GetClientOperationIdsKey(Guid clientId)
    {
        return $"Client-{clientId}-OperationIds";
    }

    /// <summary>
    /// Any id type works because interpolation calls ToString on it. A null id yields just the
    /// prefix, and so does a null string passed to GetApplicationClientRoleKey.
    /// </summary>
    public static string GetApplicationUserRoleKey<TType>(TType applicationUserRoleId)
    {
        return $"ApplicationUserRole-{applicationUserRoleId}";
    }

    public static string GetApplicationClientRoleKey(string applicationClientRoleId)
    {
        return "ApplicationClientRole-" + applicationClientRoleId;
    }

    public static string GetOperationIsCommunityKey(Guid operationId)
    {
        return $"IsCommunity-{operationId}";
    }

    public static string GetCommunityEventKey(Guid communityId)
    {
        return $"Community-{communityId}-Event";
    }

    public static string GetOperationModulesKey(Guid operationId)
    {
        return $"Operation-{operationId}-Modules";
    }

    public static string GetClientModulesKey(Guid clientId)
    {
        return $"Client-{clientId}-Modules";
    }

    /// <summary>
    /// Unlike the other keys, this one has no hyphen after the prefix. It combines both ids, so
    /// each user and participant pair gets its own entry.
    /// </summary>
    public static string GetIsParticipantKey(Guid identityUserId, Guid participantId)
    {
        return $"IsParticipant{identityUserId}-{participantId}";
    }
}
