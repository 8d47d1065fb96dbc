/*
 * Maps an SSO tenant keyed by a string id that defaults to the text of a new Guid. The identifier,
 * name and type must be set on construction.
 */
using System.ComponentModel.DataAnnotations.Schema;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Sso;

[Table("tenant", Schema = "sso")]
internal class Tenant : ITenant
{
    public string Id { get; set; } = Guid.NewGuid().ToString();
    public string AesKey { get; set; } = string.Empty;
    public required string Identifier { get; set; }
    public required string Name { get; set; }
    public required TenantType Type { get; set; }
}
