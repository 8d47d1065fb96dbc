/*
 * Names the five permission scopes, matching the prefixes of PermissionRoleType values.
 */
namespace solneVik.Permissions;

public enum PermissionSpaceType
{
    Agency,
    Account,
    Client,
    Operation,
    Module
}
