using System.Security.Cryptography;
using System.Text;
using dalrimex.Agency.Core.Domain.Modules;
using solneVik.Permissions.Domain;

namespace solneVik.Permissions.Configuration;

/// <summary>
/// Central construction site for the permissions cache keys.
/// </summary>
internal static class PermissionsCacheKeys
{
    /// <summary>
    /// Single key for all client ids; it is removed whole on any client change.
    /// </summary>
    public const string ClientIdsKey = "ClientIds";

    /// <summary>Enums whose members make up the permission roles key fingerprint.</summary>
    internal static readonly Type[] PermissionRolesEnums =
    [
        typeof(PermissionType),
        typeof(PermissionRoleType),
        typeof(PermissionSpaceType)
    ];

    /// <summary>Enums whose members make up the module whitelists key fingerprint.</summary>
    internal static readonly Type[] PermissionModuleWhitelistsEnums =
    [
        typeof(PermissionType),
        typeof(TechnicalModuleType)
    ];

    /// <summary>
    /// Key for the permission roles, suffixed with the fingerprint of <see cref="PermissionRolesEnums"/>.
    /// </summary>
    public static readonly string PermissionRolesKey = "PermissionRoles-" + EnumFingerprint(PermissionRolesEnums);

    /// <summary>Key for the module whitelists, suffixed with the fingerprint of <see cref="PermissionModuleWhitelistsEnums"/>.</summary>
    public static readonly string PermissionModuleWhitelistsKey = "PermissionModuleWhitelists-" + EnumFingerprint(PermissionModuleWhitelistsEnums);

    /// <summary>Stable constant-membership token. Types and names are ordinal-sorted.</summary>
    internal static string EnumFingerprint(params Type[] enumTypes)
    {
        // Types and names are ordinal-sorted and duplicates dropped, so the token does not depend
        // on declaration or argument order.
        var signature = string.Join(
            ';',
            enumTypes
                .Distinct()
                .OrderBy(type => type.FullName, StringComparer.Ordinal)
                .Select(type => type.FullName + "=[" + string.Join(',', Enum.GetNames(type).Order(StringComparer.Ordinal)) + "]"));

        // Only the first 16 hex characters (64 bits) of the SHA-256 digest are kept. Adding,
        // removing or renaming an enum member changes the key, so entries serialized with older
        // enum names are never read back, as string-only enum deserialization would reject them.
        byte[] digest = SHA256.HashData(Encoding.UTF8.GetBytes(signature));
        return Convert.ToHexStringLower(digest)[..16];
    }

    public static string GetTenantKey(Guid ssoUserId) =>
        $"Tenant-{ssoUserId}";

    public static string GetClientOperationIdsKey(Guid clientId) =>
        $"Client-{clientId}-OperationIds";

    /// <summary>
    /// Generic so the identity user Guid used by the invalidator formats to the same text as at
    /// caching time.
    /// </summary>
    public static string GetApplicationUserRoleKey<TType>(TType applicationUserRoleId) =>
        $"ApplicationUserRole-{applicationUserRoleId}";

    public static string GetApplicationClientRoleKey(string applicationClientRoleId) =>
        $"ApplicationClientRole-{applicationClientRoleId}";

    public static string GetOperationIsCommunityKey(Guid operationId) =>
        $"IsCommunity-{operationId}";

    public static string GetCommunityEventKey(Guid communityId) =>
        $"Community-{communityId}-Event";

    public static string GetOperationModulesKey(Guid operationId) =>
        $"Operation-{operationId}-Modules";

    public static string GetClientModulesKey(Guid clientId) =>
        $"Client-{clientId}-Modules";

    /// <summary>
    /// No separator follows "IsParticipant", unlike the other keys; invalidation must build the key
    /// through this method to match.
    /// </summary>
    public static string GetIsParticipantKey(Guid identityUserId, Guid participantId) =>
        $"IsParticipant{identityUserId}-{participantId}";
}
