/*
 * Extends the shared participant mapping with a user link and a soft-delete filter.
 */
using dalrimex.Participant.Core.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Registration;

namespace solneVik.Permissions.Persistence.Registration;

internal class ParticipantConfiguration : ParticipantConfiguration<Participant>
{
    public override void Configure(EntityTypeBuilder<Participant> builder)
    {
        base.Configure(builder);
        // Deleting the linked user nulls the participant's reference instead of deleting the
        // participant.
        builder.HasOne(t => t.ApplicationUser).WithMany().OnDelete(DeleteBehavior.SetNull);
		
        // Rows with DeletedAt set are hidden from queries unless filters are ignored.
        builder.HasQueryFilter(x => !x.DeletedAt.HasValue);
    }
}
