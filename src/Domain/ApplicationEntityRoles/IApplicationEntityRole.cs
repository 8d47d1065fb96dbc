/*
 * Declares the shared role shape: a PermissionRoleType plus client, operation and module scopes,
 * each nullable, so a role may carry any of them.
 */
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Core.Interfaces.Entity;

namespace solneVik.Permissions.Domain.ApplicationEntityRoles;

public interface
    IApplicationEntityRole : IAuditable
{
    Guid Id { get; set; }
    PermissionRoleType PermissionRoleType { get; set; }
    Guid? ClientId { get; set; }
    Guid? OperationId { get; set; }
    ModuleType? Module { get; set; }
}
