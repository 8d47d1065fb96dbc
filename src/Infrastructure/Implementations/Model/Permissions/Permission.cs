/*
 * Maps a permission row for one PermissionType, with an IsExposed flag and the collection of roles
 * that hold it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Domain.Permissions;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[Table("permission", Schema = "permissions")]
internal sealed class Permission : IPermission
{
    public Permission() { }

    /// <summary>
    /// isExposed defaults to true, the same as the property default, so new Permission(type) is
    /// exposed.
    /// </summary>
    public Permission(PermissionType type, bool isExposed = true)
    {
        Type = type;
        IsExposed = isExposed;
    }

    /// <summary>
    /// Each new instance gets a fresh Guid unless the id is overwritten.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();
    public PermissionType Type { get; set; }
    public bool IsExposed { get; set; } = true;
    public ICollection<PermissionRole> PermissionRoles { get; init; } = new List<PermissionRole>();
}
