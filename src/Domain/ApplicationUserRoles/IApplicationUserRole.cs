/*
 * Declares a user role: the shared entity-role members plus the ApplicationUserId it belongs to.
 */
using dalrimex.Core.Interfaces.Entity;
using solneVik.Permissions.Domain.ApplicationEntityRoles;

namespace solneVik.Permissions.Domain.ApplicationUserRoles;

public interface IApplicationUserRole : IApplicationEntityRole, IAuditable
{
    Guid ApplicationUserId { get; set; }
}
