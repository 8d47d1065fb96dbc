/*
 * Contract for an auditable permission role: a Guid key, role and space types, name, description
 * and two restriction flags.
 */
namespace solneVik.Permissions.Domain.PermissionRoles
{
    public interface IPermissionRole : dalrimex.Core.Interfaces.Entity.IAuditable
    {
        Guid Id { get; set; }

        PermissionRoleType Type { get; set; }

        PermissionSpaceType Space { get; set; }

        string Name { get; set; }

        string Description {  get; set; }

        bool IsRestrictedClient { get; set; }

        bool IsRestrictedOperation { get; set; }
    }
}
