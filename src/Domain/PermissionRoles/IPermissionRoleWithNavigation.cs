/*
 * Extends a role with read-only collections of its permissions and of hierarchy links to its
 * children.
 */
namespace solneVik.Permissions.Domain.PermissionRoles
{
    public interface IPermissionRoleWithNavigation : IPermissionRole, dalrimex.Core.Interfaces.Entity.IAuditable
    {
        ICollection<solneVik.Permissions.Domain.Permissions.IPermission> Permissions { get; }

        ICollection<IPermissionRoleHierarchyWithNavigation> Children { get; }
    }
}
