/*
 * Links each PlatformModuleVersion to one Platform and one Module, with no inverse collections.
 * Deleting a Platform or a Module cascades to its versions. Through the License and Operation link
 * configurations, that delete then cascades on to their linking rows.
 */
using dalrimex.Agency.Core.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal sealed class PlatformModuleVersionConfiguration : PlatformModuleVersionConfiguration<PlatformModuleVersion>
{
    public override void Configure(EntityTypeBuilder<PlatformModuleVersion> builder)
    {
        base.Configure(builder);

        builder.HasOne<Platform>(t => t.Platform)
               .WithMany()
               .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne<Module>(t => t.Module)
               .WithMany()
               .OnDelete(DeleteBehavior.Cascade);
    }

}
