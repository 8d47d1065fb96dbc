/*
 * Filters permission roles by their space and projects them to their role types, and lists the
 * spaces ranked after a given one. Each query is a single LINQ pass.
 */
using solneVik.Permissions.Domain.PermissionRoles;

namespace solneVik.Permissions;

public static class BackOffice
{
    public static PermissionRoleType[] GetAgencyOrAccountPermissionRoles<TPermissionRole>(
        this IEnumerable<TPermissionRole> permissionRoles)
        where TPermissionRole : IPermissionRole
    {
        // Roles in any other space are dropped, and duplicate types are kept.
        return permissionRoles
            .Where(x => x.Space is PermissionSpaceType.Agency or PermissionSpaceType.Account)
            .Select(x => x.Type).ToArray();
    }

    public static PermissionRoleType[] GetPermissionRoleTypes<TPermissionRole>(
        this PermissionSpaceType space,
        IEnumerable<TPermissionRole> permissionRoles) where TPermissionRole : IPermissionRole
    {
        return permissionRoles.Where(x => x.Space == space).Select(x => x.Type)
            .ToArray();
    }

    public static IEnumerable<PermissionSpaceType> GetInferiorSpaces(this PermissionSpaceType space)
    {
        // Enum.GetValues returns members sorted by underlying value, and ">" compares those
        // values. So "inferior" means every member numbered above space, and the largest member
        // yields an empty sequence.
        return Enum.GetValues<PermissionSpaceType>().Where(x => x > space);
    }
}
