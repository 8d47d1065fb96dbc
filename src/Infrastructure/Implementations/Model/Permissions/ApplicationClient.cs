/*
 * Maps a permissions application client row; all its descriptive fields, including ClientId, are
 * nullable strings.
 */
using System.ComponentModel.DataAnnotations.Schema;
using solneVik.Permissions.Domain.ApplicationClients;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[Table("application_client", Schema = "permissions")]
internal sealed class ApplicationClient : AuditableBase, IApplicationClient
{
    public Guid Id { get; set; }
    public string? ClientId { get; set; }
    public string? ClientName { get; set; }
    public string? ExternalReference { get; set; }
}
