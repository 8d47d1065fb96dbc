/*
 * Maps a row of the agency client table to IClient, carrying the client's names, credit and
 * blocking figures, support time and the audit fields from AuditableBase.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Clients;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("client", Schema = "agency")]
internal class Client : AuditableBase, IClient
{
    public Guid Id { get; set; }
    public string Key { get; set; } = string.Empty;
    public string ShortName { get; set; } = string.Empty;
    public string FullName { get; set; } = string.Empty;
    public double Credit { get; set; }
    public Guid SalesManagerId { get; set; }
    public double LowCreditBalanceAlert { get; set; }
    public double BlockingThreshold { get; set; }
    public int SupportTime { get; set; }
    public int SupportBlockingThreshold { get; set; }
    /// <summary>
    /// This is the only nullable string here; the other strings default to empty rather than null.
    /// </summary>
    public string? ExternalReference { get; set; }
}
