/*
 * An Operation subtype that adds event start and end dates, optional place, city and country text,
 * and optional links to a community and a reference event.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Operations;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

internal class Event : Operation, IEvent
{
    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public Guid? CommunityId { get; set; }

    public string? Place { get; set; }

    public string? City { get; set; }

    public string? Country { get; set; }

    public Guid? ReferenceEventId { get; set; }
}
