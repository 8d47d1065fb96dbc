/*
 * Assigns a permission role type to an application client, with optional client, operation and
 * module scope fields. A null in one of these leaves that scope unset.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Modules;
using solneVik.Permissions.Domain.ApplicationClientRoles;
using solneVik.Permissions.Domain.ApplicationClients;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[Table("application_client_role", Schema = "permissions")]
internal sealed class ApplicationClientRole : AuditableBase, IApplicationClientRoleWithNavigation
{
    public Guid Id { get; set; }
    public PermissionRoleType PermissionRoleType { get; set; }
    public Guid? ClientId { get; set; }
    public Guid? OperationId { get; set; }
    public ModuleType? Module { get; set; }
    public Guid ApplicationClientId { get; set; }

    /// <summary>
    /// The navigation is required and init-only, so the interface getter returns it directly.
    /// ApplicationClientId is a separate value that must agree with it.
    /// </summary>
    public required ApplicationClient ApplicationClient { get; init; }

    IApplicationClient IApplicationClientRoleWithNavigation.ApplicationClient => ApplicationClient;
}
