/*
 * Binds the shared tenant mapping to the concrete Tenant model unchanged.
 */
using solneVik.SSO.Core.Persistence;
using solneVik.Permissions.Infrastructure.Implementations.Model.Sso;

namespace solneVik.Permissions.Persistence.SSO;

internal class TenantConfiguration : TenantConfiguration<Tenant>
{
}
