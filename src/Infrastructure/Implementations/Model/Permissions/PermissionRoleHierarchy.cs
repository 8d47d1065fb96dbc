/*
 * Maps a parent-to-child link between two permission roles with an IsVisible flag, keeping both
 * the foreign key ids and the navigations.
 */
using System.ComponentModel.DataAnnotations.Schema;
using solneVik.Permissions.Domain.PermissionRoles;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[Table("permission_role_hierarchy", Schema = "permissions")]
internal sealed class PermissionRoleHierarchy : AuditableBase, IPermissionRoleHierarchyWithNavigation
{
    /// <summary>
    /// Leaves Parent and Child null and both ids as Guid.Empty until they are set elsewhere.
    /// </summary>
    public PermissionRoleHierarchy() { }

    /// <summary>
    /// Copies the ids from the roles at construction time. If a role's Id changes later, ParentId
    /// and ChildId keep the old values.
    /// </summary>
    internal PermissionRoleHierarchy(PermissionRole parent, PermissionRole child)
    {
        Parent = parent;
        Child = child;
        ParentId = parent.Id;
        ChildId = child.Id;
    }

    // Foreign keys
    public Guid ParentId { get; set; }

    public Guid ChildId { get; set; }

    // Domain Attributes
    public bool IsVisible { get; set; }

    // Navigation Properties
    public PermissionRole Parent { get; init; }
    public PermissionRole Child { get; init; }

    // Explicit interface implementations for IPermissionRoleHierarchyWithNavigation
    IPermissionRoleWithNavigation IPermissionRoleHierarchyWithNavigation.Parent => Parent;
    IPermissionRoleWithNavigation IPermissionRoleHierarchyWithNavigation.Child => Child;
}
