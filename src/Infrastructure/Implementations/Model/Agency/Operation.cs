/*
 * Abstract base mapped to the agency operation table, shared by the Event, Community and Project
 * subtypes. It holds the common key, reference, naming, culture, time zone, client and usage
 * fields.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Operations;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("operation", Schema = "agency")]
internal abstract class Operation : AuditableBase, IOperation
{
    public Guid Id { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Reference { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Culture { get; set; } = string.Empty;
    public string TimeZone { get; set; } = string.Empty;
    public Nature Nature { get; set; }
    /// <summary>
    /// This is a plain foreign key; unlike Contract, no Client navigation is declared here.
    /// </summary>
    public Guid ClientId { get; set; }
    public string? Domain { get; set; }
    public DateTime? ArchivalDate { get; set; }
    public double CreditUsed { get; set; }
    public int SupportTimeUsed { get; set; }
    public string? ExternalReference { get; set; }
}
