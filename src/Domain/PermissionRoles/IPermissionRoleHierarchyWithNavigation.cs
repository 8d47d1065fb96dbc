/*
 * Adds read-only Parent and Child role objects to the role link so both ends are reachable.
 */
namespace solneVik.Permissions.Domain.PermissionRoles
{
    public interface IPermissionRoleHierarchyWithNavigation : IPermissionRoleHierarchy, dalrimex.Core.Interfaces.Entity.IAuditable
    {
        IPermissionRoleWithNavigation Parent { get; }

        IPermissionRoleWithNavigation Child { get; }
    }
}
