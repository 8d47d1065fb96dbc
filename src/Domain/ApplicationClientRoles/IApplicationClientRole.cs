/*
 * Declares a client role: the shared entity-role members plus the ApplicationClientId it belongs
 * to.
 */
using dalrimex.Core.Interfaces.Entity;
using solneVik.Permissions.Domain.ApplicationEntityRoles;

namespace solneVik.Permissions.Domain.ApplicationClientRoles;

public interface IApplicationClientRole : IApplicationEntityRole, IAuditable
{
    Guid ApplicationClientId { get; set; }
}
