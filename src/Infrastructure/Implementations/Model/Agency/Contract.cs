/*
 * Maps an agency contract row with its service level and validity dates, holding the owning client
 * both as a foreign key and as an optional navigation.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Clients;
using dalrimex.Agency.Core.Domain.Contracts;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("contract", Schema = "agency")]
internal class Contract : AuditableBase, IContractWithNavigation
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public string Name { get; set; } = string.Empty;
    public ClientServiceLevel ServiceLevel { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public Guid ClientId { get; set; }
    public Client? Client { get; set; }

    /// <summary>
    /// The null-forgiving operator only silences the compiler, so Client must be loaded before it
    /// is read through the interface.
    /// </summary>
    IClient IContractWithNavigation.Client => Client!;
}
