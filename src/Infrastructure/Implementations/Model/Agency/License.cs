/*
 * Maps an agency license row that ties a contract to an optional operation, keeping both foreign
 * keys and both navigations.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Contracts;
using dalrimex.Agency.Core.Domain.Licenses;
using dalrimex.Agency.Core.Domain.Operations;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

[Table("license", Schema = "agency")]
internal class License : AuditableBase, ILicenseWithNavigation
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public Guid? OperationId { get; set; }
    public Operation? Operation { get; set; }
    public Guid ContractId { get; set; }
    public Contract? Contract { get; set; }

    /// <summary>
    /// Both getters pass the navigations through with the null-forgiving operator. A license with
    /// no operation, or with an unloaded navigation, therefore returns null here despite the
    /// non-null type.
    /// </summary>
    IContractWithNavigation ILicenseWithNavigation.Contract => Contract!;
    IOperation ILicenseWithNavigation.Operation => Operation!;
}
