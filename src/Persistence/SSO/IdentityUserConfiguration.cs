/*
 * Extends the shared identity-user mapping for the concrete IdentityUser model, adding after it a
 * link to Tenant with no inverse navigation.
 */
using solneVik.SSO.Core.Persistence;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Infrastructure.Implementations.Model.Sso;

namespace solneVik.Permissions.Persistence.SSO;

internal class IdentityUserConfiguration : IdentityUserConfiguration<IdentityUser>
{
	public override void Configure(EntityTypeBuilder<IdentityUser> builder)
	{
		base.Configure(builder);
		builder.HasOne(t => t.Tenant).WithMany();
	}
}
