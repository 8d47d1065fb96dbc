/*
 * Maps Event, Community and Project as subtypes of Operation, using the Nature property as the
 * discriminator. For example, a row whose Nature is Nature.Community materializes as a Community,
 * which is what the context's Communities set returns.
 */
using dalrimex.Agency.Core.Domain.Operations;
using dalrimex.Agency.Core.Persistence;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal sealed class OperationConfiguration : OperationConfiguration<Operation>
{
    public override void Configure(EntityTypeBuilder<Operation> builder)
    {
        base.Configure(builder);

        builder.HasDiscriminator(t => t.Nature)
               .HasValue<Event>(Nature.Event)
               .HasValue<Community>(Nature.Community)
               .HasValue<Project>(Nature.Project);
    }
}
