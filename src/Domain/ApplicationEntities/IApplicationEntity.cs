/*
 * Declares the auditable base shared by users and clients: a settable Guid Id.
 */
using dalrimex.Core.Interfaces.Entity;

namespace solneVik.Permissions.Domain.ApplicationEntities;

public interface IApplicationEntity : IAuditable
{
    Guid Id { get; set; }
}
