/*
 * Maps an agency module row with its product id, type, key, name, icon and sort order. It does not
 * derive from AuditableBase, so it carries no audit fields.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Modules;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("module", Schema = "agency")]
internal class Module : IModule
{
    public Guid Id { get; set; }
    public Guid ProductId { get; set; }
    public ModuleType Type { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Icon { get; set; } = string.Empty;
    public int Order { get; set; }
}
