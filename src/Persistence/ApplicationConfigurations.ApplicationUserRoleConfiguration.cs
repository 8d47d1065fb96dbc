/*
 * Links each application user role to its user through ApplicationUserId after base.Configure has
 * applied the generic mapping; WithMany() without an argument leaves ApplicationUser with no
 * collection of roles.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.ApplicationUserRoles;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

namespace solneVik.Permissions.Persistence;

internal class ApplicationUserRoleConfiguration : ApplicationUserRoleConfiguration<ApplicationUserRole> 
{
    public override void Configure(EntityTypeBuilder<ApplicationUserRole> builder)
    {
        base.Configure(builder);

        #region CONFIGURATION OF FOREIGN KEY
        builder
            .HasOne(ur => ur.ApplicationUser)
            .WithMany()
            .HasForeignKey(ur => ur.ApplicationUserId);
        #endregion
    }
}
