/*
 * Maps the join row that attaches a platform module version to an operation, with a mode and
 * optional configuration and replication configuration text.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Agency.Core.Domain.OperationPlatformModuleVersions;
using dalrimex.Agency.Core.Domain.PlatformModuleVersions;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("operation_platform_module_version", Schema = "agency")]
internal class OperationPlatformModuleVersion : AuditableBase, IOperationPlatformModuleVersionWithNavigation
{
    public ModuleMode Mode { get; set; }

    public string? Configuration { get; set; }

    public string? ReplicationConfiguration { get; set; }

    public Guid OperationId { get; set; }

    /// <summary>
    /// Both navigations are required and init-only, so they must be supplied in the object
    /// initializer. That lets the interface getters below return them without a null-forgiving
    /// operator.
    /// </summary>
    public required Operation Operation { get; init; }

    public Guid PlatformModuleVersionId { get; set; }

    public required PlatformModuleVersion PlatformModuleVersion { get; init; }

    dalrimex.Agency.Core.Domain.Operations.IOperation IOperationPlatformModuleVersionWithNavigation.Operation => Operation;

    IPlatformModuleVersionWithNavigation IOperationPlatformModuleVersionWithNavigation.PlatformModuleVersion => PlatformModuleVersion;
}
