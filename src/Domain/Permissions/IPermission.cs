/*
 * Permission record with a Guid key, a permission type and an exposure flag.
 */
namespace solneVik.Permissions.Domain.Permissions
{
    public interface IPermission
    {
        Guid Id { get; set; }

        PermissionType Type { get; set; }

        bool IsExposed { get; set; }
    }
}
