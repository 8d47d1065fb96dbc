/*
 * Declares an application client as a Guid-keyed auditable entity carrying string client
 * identifiers, a name and an external reference.
 */
using dalrimex.Core.Interfaces.Entity;
using solneVik.Permissions.Domain.ApplicationEntities;

namespace solneVik.Permissions.Domain.ApplicationClients;

public interface IApplicationClient : IApplicationEntity, IAuditable
{
    string ClientId { get; set; }
    string ClientName { get; set; }
    string ExternalReference { get; set; }
}
