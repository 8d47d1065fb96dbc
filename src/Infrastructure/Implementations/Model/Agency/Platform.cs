/*
 * Maps an agency platform row with its Guid id, key and name, plus audit fields.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Platforms;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("platform", Schema = "agency")]
internal class Platform : AuditableBase, IPlatform
{
    public Guid Id { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
