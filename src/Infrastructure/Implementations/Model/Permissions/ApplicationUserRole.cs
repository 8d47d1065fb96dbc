/*
 * Assigns a permission role type to an application user, with optional client, operation and
 * module fields that mirror ApplicationClientRole.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Modules;
using solneVik.Permissions.Domain.ApplicationUserRoles;
using solneVik.Permissions.Domain.ApplicationUsers;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[Table("application_user_role", Schema = "permissions")]
internal sealed class ApplicationUserRole : AuditableBase, IApplicationUserRoleWithNavigation
{
    public Guid Id { get; set; }
    /// <summary>
    /// This id is not derived from the required ApplicationUser navigation, so both must be set to
    /// the same user.
    /// </summary>
    public Guid ApplicationUserId { get; set; }
    public PermissionRoleType PermissionRoleType { get; set; }
    public Guid? ClientId { get; set; }
    public Guid? OperationId { get; set; }
    public ModuleType? Module { get; set; }

    public required ApplicationUser ApplicationUser { get; init; }

    IApplicationUser IApplicationUserRoleWithNavigation.ApplicationUser => ApplicationUser;
}
