/*
 * Maps the join row between a license and a platform module version, with an IsDefault flag, the
 * two foreign keys and the two optional navigations.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.LicensePlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Licenses;
using dalrimex.Agency.Core.Domain.PlatformModuleVersions;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("license_platform_module_version", Schema = "agency")]
internal class LicensePlatformModuleVersion : AuditableBase, ILicensePlatformModuleVersionWithNavigation
{
    public bool IsDefault { get; set; }
    public Guid LicenseId { get; set; }
    public License? License { get; set; }
    public Guid PlatformModuleVersionId { get; set; }
    public PlatformModuleVersion? PlatformModuleVersion { get; set; }

    /// <summary>
    /// These getters rely on the null-forgiving operator, so License and PlatformModuleVersion must
    /// both be loaded before they are read through the interface.
    /// </summary>
    ILicenseWithNavigation ILicensePlatformModuleVersionWithNavigation.License => License!;
    IPlatformModuleVersionWithNavigation ILicensePlatformModuleVersionWithNavigation.PlatformModuleVersion => PlatformModuleVersion!;
}
