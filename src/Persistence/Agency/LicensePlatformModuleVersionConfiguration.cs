/*
 * Adds two many-to-one links to the base mapping, one to License and one to PlatformModuleVersion,
 * with no inverse collections. Both links cascade, so deleting either a license or a platform
 * module version also removes every linking row that points at it.
 */
using dalrimex.Agency.Core.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal sealed class LicensePlatformModuleVersionConfiguration : LicensePlatformModuleVersionConfiguration<LicensePlatformModuleVersion>
{
    public override void Configure(EntityTypeBuilder<LicensePlatformModuleVersion> builder)
    {
        base.Configure(builder);

        builder.HasOne<License>(t => t.License)
               .WithMany()
               .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne<PlatformModuleVersion>(t => t.PlatformModuleVersion)
               .WithMany()
               .OnDelete(DeleteBehavior.Cascade);
    }
}
