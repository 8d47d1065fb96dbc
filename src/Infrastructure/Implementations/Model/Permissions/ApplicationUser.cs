/*
 * Maps a permissions application user. Tenant id and email are strings that default to empty,
 * while first name, last name and the identity user link are optional.
 */
using System.ComponentModel.DataAnnotations.Schema;
using solneVik.Permissions.Domain.ApplicationUsers;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[Table("application_user", Schema = "permissions")]
internal sealed class ApplicationUser : AuditableBase, IApplicationUser
{
    public Guid Id { get; set; }
    public string TenantId { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string? Lastname { get; set; }
    public string? Firstname { get; set; }
    public Guid? IdentityUserId { get; set; }
}
