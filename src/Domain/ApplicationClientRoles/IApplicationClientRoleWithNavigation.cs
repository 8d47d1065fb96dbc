/*
 * Extends the client role with a read-only ApplicationClient reference alongside its
 * ApplicationClientId key.
 */
using solneVik.Permissions.Domain.ApplicationClients;

namespace solneVik.Permissions.Domain.ApplicationClientRoles;

public interface
    IApplicationClientRoleWithNavigation : IApplicationClientRole
{
    IApplicationClient ApplicationClient { get; }
}
