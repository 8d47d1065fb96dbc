/*
 * Maps one version of a module on a platform, with its version text, activation cost and required
 * links to both the Platform and the Module.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Agency.Core.Domain.PlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Platforms;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("platform_module_version", Schema = "agency")]
internal class PlatformModuleVersion : AuditableBase, IPlatformModuleVersionWithNavigation
{
    public Guid Id { get; set; }
    public string Version { get; set; } = string.Empty;
    public double ActivationCost { get; set; }
    public Guid PlatformId { get; set; }
    /// <summary>
    /// The required, init-only navigations cannot be omitted when building an instance. The id
    /// properties beside them are separate and are not filled from these objects.
    /// </summary>
    public required Platform Platform { get; init; }
    public Guid ModuleId { get; set; }
    public required Module Module { get; init; }

    IPlatform IPlatformModuleVersionWithNavigation.Platform => Platform;
    IModule IPlatformModuleVersionWithNavigation.Module => Module;
}
