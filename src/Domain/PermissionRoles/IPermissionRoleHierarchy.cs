/*
 * Auditable link between a parent and a child role by Guid, with a visibility flag.
 */
namespace solneVik.Permissions.Domain.PermissionRoles
{
    public interface IPermissionRoleHierarchy : dalrimex.Core.Interfaces.Entity.IAuditable
    {
        Guid ParentId { get; set; }

        Guid ChildId {  get; set; }

        bool IsVisible { get; set; }
    }
}
