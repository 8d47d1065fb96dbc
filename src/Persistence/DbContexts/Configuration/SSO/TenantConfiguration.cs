/*
 * Binds the shared generic tenant configuration to this context's Tenant model.
 */
using solneVik.Permissions.Infrastructure.Implementations.Model.Sso;
using solneVik.SSO.Core.Persistence;

namespace Persistence.DbContexts.Configuration.SSO;

internal class TenantConfiguration : TenantConfiguration<Tenant>
{
}
