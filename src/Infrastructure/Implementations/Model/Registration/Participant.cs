/*
 * Maps a registration participant row with its profile text, invitation status, dates and foreign
 * keys, and links it to the permissions model through a required ApplicationUser navigation. Only
 * that navigation is backed here: reading the interface's contact, event or profile members throws
 * NotImplementedException. Code using the participant through its interfaces must therefore limit
 * itself to ApplicationUser and the scalar properties.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Operations;
using dalrimex.Participant.Core.Domain.Contacts;
using dalrimex.Participant.Core.Domain.Participants;
using dalrimex.Role.Core.Domain.Profiles;
using solneVik.Permissions.Domain.ApplicationUsers;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Registration;

[Table("participant", Schema = "registration")]
internal class Participant : AuditableBase, IParticipantWithNavigationAndPermissions
{
    public Guid Id { get; set; }
    public string Key { get; set; } = string.Empty;
    public required string Email { get; set; }
    public string? Firstname { get; set; }
    public string? Lastname { get; set; }
    public string? PhotoUrl { get; set; }
    public string? Biography { get; set; }
    public ParticipantInvitationStatus InvitationStatus { get; set; }
    public DateTime? CreditConsumptionDate { get; set; }
    public DateTime? DeletedAt { get; set; }
    public string? ExternalReference { get; set; }
    public string? PrivilegesComment { get; set; }
    public Guid EventId { get; set; }

    // Foreign Keys
    public Guid? ContactId { get; set; }
    public Guid? ProfileId { get; set; }
    /// <summary>
    /// ApplicationUserId is nullable while the ApplicationUser navigation is required. A new
    /// instance always needs a user object, even if this id is left null.
    /// </summary>
    public Guid? ApplicationUserId { get; set; }

    // Navigation Properties
    public required ApplicationUser ApplicationUser { get; init; }

    // Contact IS NOT handled by the current context.
    IContact IParticipantWithNavigation.Contact => throw new NotImplementedException();

    // Event IS NOT handled by the current context.
    IEvent IParticipantWithNavigation.Event => throw new NotImplementedException();

    // Profile IS NOT handled by the current context.
    IProfile IParticipantWithNavigation.Profile => throw new NotImplementedException();

    IApplicationUser IParticipantWithNavigationAndPermissions.ApplicationUser => ApplicationUser;
}
