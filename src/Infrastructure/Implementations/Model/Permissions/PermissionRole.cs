/*
 * Maps a permission role with its type, name, description, space, client and operation restriction
 * flags, the permissions it grants, and the hierarchy links to its child roles.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using solneVik.Permissions.Domain.Permissions;
using solneVik.Permissions.Domain.PermissionRoles;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[DebuggerDisplay("{Name} ({Description})")]
[Table("permission_role", Schema = "permissions")]
internal sealed class PermissionRole : AuditableBase, IPermissionRoleWithNavigation
{
    /// <summary>
    /// New roles get a fresh Guid at creation, which the PermissionRoleHierarchy constructor copies
    /// into ParentId or ChildId.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();
    public PermissionRoleType Type { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public PermissionSpaceType Space { get; set; }
    public bool IsRestrictedClient { get; set; }
    public bool IsRestrictedOperation { get; set; }

    public ICollection<Permission> Permissions { get; init; } = new List<Permission>();
    
    // Navigation properties
    public ICollection<PermissionRoleHierarchy> Children { get; init; } = new List<PermissionRoleHierarchy>();

    // Explicit interface implementation for IPermissionRoleWithNavigation
    ICollection<IPermission> IPermissionRoleWithNavigation.Permissions => [..Permissions];
    
    /// <summary>
    /// Both interface collections are rebuilt on every read: ToList here and the collection
    /// expression above. Adding or removing items through the interface therefore never changes the
    /// entity's own collections.
    /// </summary>
    ICollection<IPermissionRoleHierarchyWithNavigation> IPermissionRoleWithNavigation.Children => Children.ToList<IPermissionRoleHierarchyWithNavigation>();
}
