/*
 * Extends a participant-with-navigation type with a read-only link to its application user.
 */
using dalrimex.Participant.Core.Domain.Participants;

namespace solneVik.Permissions.Domain.ApplicationUsers;

public interface
    IParticipantWithNavigationAndPermissions : IParticipantWithNavigation
{
    IApplicationUser ApplicationUser { get; }
}
