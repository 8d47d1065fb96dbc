/*
 * Extends the base License mapping with two many-to-one links, one to Contract and one to
 * Operation, neither with an inverse collection on the parent.
 */
using dalrimex.Agency.Core.Persistence;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal sealed class LicenseConfiguration: LicenseConfiguration<License>
{
    public override void Configure(EntityTypeBuilder<License> builder)
    {
        base.Configure(builder);

        builder.HasOne<Contract>(t => t.Contract)
               .WithMany();

        // OperationId is the explicit foreign key, and deleting an Operation cascades to its
        // licenses. The Contract link above keeps EF Core's default delete behavior.
        builder.HasOne<Operation>(t => t.Operation)
               .WithMany()
               .HasForeignKey(t => t.OperationId)
               .OnDelete(DeleteBehavior.Cascade);
    }

}
