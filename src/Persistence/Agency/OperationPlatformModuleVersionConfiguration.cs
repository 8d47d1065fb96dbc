/*
 * Adds two many-to-one links to the base mapping, one to Operation and one to
 * PlatformModuleVersion, with no inverse collections. Both links cascade, so deleting an operation
 * or a platform module version also removes every linking row that points at it.
 */
using dalrimex.Agency.Core.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal sealed class OperationPlatformModuleVersionConfiguration : OperationPlatformModuleVersionConfiguration<OperationPlatformModuleVersion>
{
    public override void Configure(EntityTypeBuilder<OperationPlatformModuleVersion> builder)
    {
        base.Configure(builder);

        builder.HasOne<Operation>(t => t.Operation)
               .WithMany()
               .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne<PlatformModuleVersion>(t => t.PlatformModuleVersion)
               .WithMany()
               .OnDelete(DeleteBehavior.Cascade);
    }
}
