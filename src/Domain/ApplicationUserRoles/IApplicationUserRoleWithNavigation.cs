/*
 * Extends the user role with a read-only ApplicationUser reference next to ApplicationUserId.
 */
using solneVik.Permissions.Domain.ApplicationUsers;

namespace solneVik.Permissions.Domain.ApplicationUserRoles;

public interface IApplicationUserRoleWithNavigation : IApplicationUserRole
{
    IApplicationUser ApplicationUser { get; }
}
