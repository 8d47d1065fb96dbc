// Stand-in for the package dalrimex.Participant.Core, which no registry serves: only the members that
// solneVik.Permissions calls or implements.
using dalrimex.Agency.Core.Domain.Operations;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Participant.Core.Domain.Contacts;
using dalrimex.Participant.Core.Domain.Participants;
using dalrimex.Role.Core.Domain.Profiles;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;

namespace dalrimex.Participant.Core.Domain.Contacts
{
    public interface IContact;
}

namespace dalrimex.Participant.Core.Domain.Participants
{
    public enum ParticipantInvitationStatus { Pending, Invited, Accepted, Declined }

    public interface IParticipantWithNavigation
    {
        Guid Id { get; set; }
        IContact Contact { get; }
        IEvent Event { get; }
        IProfile Profile { get; }
    }
}

namespace dalrimex.Participant.Core.Persistence
{
    /// <summary>Attributes and EF Core conventions map the participant; the base adds nothing.</summary>
    public abstract class ParticipantConfiguration<TParticipant> : IEntityTypeConfiguration<TParticipant>
        where TParticipant : class, IParticipantWithNavigation
    {
        public virtual void Configure(EntityTypeBuilder<TParticipant> builder)
        {
        }
    }
}

namespace dalrimex.Participant.Core
{
    /// <summary>The registration enums as PostgreSQL enums of the registration schema.</summary>
    public static class RegistrationEnumExtensions
    {
        private const string Schema = "registration";

        public static void MapRegistrationEnums(this NpgsqlDbContextOptionsBuilder builder) =>
            builder.MapEnum<ParticipantInvitationStatus>(nameof(ParticipantInvitationStatus).ToSnakeCase(), Schema);

        public static void RegisterRegistrationEnums(this NpgsqlDataSourceBuilder builder) =>
            builder.MapEnum<ParticipantInvitationStatus>($"{Schema}.{nameof(ParticipantInvitationStatus)}".ToSnakeCase());
    }
}
