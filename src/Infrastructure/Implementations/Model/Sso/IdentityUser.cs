/*
 * Maps an SSO identity user whose tenant id, id, email and Tenant navigation must all be set in
 * initializers. The Tenant is returned as-is through the interface.
 */
using System.ComponentModel.DataAnnotations.Schema;
using solneVik.SSO.Core.Domain.IdentityUsers;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Sso;

[Table("identity_user", Schema = "sso")]
internal class IdentityUser : IIdentityUserWithNavigation
{
    public required string TenantId { get; set; } = string.Empty;

    public required Guid Id { get; set; }

    public required string Email { get; set; }

    public required Tenant Tenant { get; init; }

    ITenant IIdentityUserWithNavigation.Tenant => Tenant;
}
