/*
 * Declares an application user as a Guid-keyed auditable entity with tenant, email and name
 * strings. Its IdentityUserId is nullable, so a user can exist without one.
 */
using dalrimex.Core.Interfaces.Entity;
using solneVik.Permissions.Domain.ApplicationEntities;

namespace solneVik.Permissions.Domain.ApplicationUsers;

public interface IApplicationUser : IApplicationEntity, IAuditable
{
    string TenantId { get; set; }
    string Email { get; set; }
    string Lastname { get; set; }
    string Firstname { get; set; }
    Guid? IdentityUserId { get; set; }
}
