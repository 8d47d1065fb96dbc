/*
 * Applies the base Contract mapping first, then links each contract to one Client through its
 * Client navigation. The argument-less WithMany() gives Client no collection back to its
 * contracts.
 */
using dalrimex.Agency.Core.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal class ContractConfiguration : ContractConfiguration<Contract>
{
    public override void Configure(EntityTypeBuilder<Contract> builder)
    {
        base.Configure(builder);

        builder.HasOne<Client>(t => t.Client)
               .WithMany();
    }
}
