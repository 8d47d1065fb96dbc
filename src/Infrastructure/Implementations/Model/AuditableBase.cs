/*
 * Supplies audit fields to deriving models. Creator and modifier default to "System", and the
 * timestamps stay DateTime.MinValue until set.
 */
using dalrimex.Core.Interfaces.Entity;

namespace solneVik.Permissions.Infrastructure.Implementations.Model;

internal class AuditableBase : IAuditable
{
    public string CreatedBy { get; set; } = "System";
    public DateTime CreatedAt { get; set; }
    public string LastModifiedBy { get; set; } = "System";
    public DateTime LastModifiedAt { get; set; }
}
