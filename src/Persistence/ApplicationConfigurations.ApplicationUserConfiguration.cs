/*
 * Maps application users to the permissions.ApplicationUser table, building on the shared entity
 * mapping from ApplicationEntityConfiguration. Configure calls the one-argument ConfigureEntity.
 * That method applies the base table, key and Id setup using this class's table and schema, then
 * names the user columns. The internal class fixes the generic type to ApplicationUser so the
 * model can apply it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Core.Extensions.Persistence;
using solneVik.Permissions.Domain.ApplicationUsers;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

namespace solneVik.Permissions.Persistence;

internal class ApplicationUserConfiguration : ApplicationUserConfiguration<ApplicationUser>;


public abstract class ApplicationUserConfiguration<TApplicationUser> : ApplicationEntityConfiguration<TApplicationUser>
    where TApplicationUser : class, IApplicationUser
{
    private struct Table
    {
        public const string Schema = "permissions";

        public const string Name = "ApplicationUser";
    }

    private struct Columns
    {
        public const string TenantId = nameof(TenantId);
        public const string Email = nameof(Email);
        public const string Firstname = nameof(Firstname);
        public const string Lastname = nameof(Lastname);
        public const string IdentityUserId = nameof(IdentityUserId);
    }

    public override void Configure(EntityTypeBuilder<TApplicationUser> builder)
    {
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TApplicationUser> builder)
    {
        ConfigureEntity(builder, Table.Name, Table.Schema);

        #region CONFIGURATION OF TABLE COLUMNS
        // TenantId and Email become NOT NULL columns, so every user row must carry both values.
        builder
            .Property(t => t.TenantId)
            .HasColumnName(Columns.TenantId)
            .IsRequired();

        builder
            .Property(t => t.Email)
            .HasColumnName(Columns.Email)
            .IsRequired();

        // Firstname, Lastname and IdentityUserId are not marked required, so their CLR types
        // decide whether they accept null.
        builder
            .Property(t => t.Firstname)
            .HasColumnName(Columns.Firstname);

        builder
            .Property(t => t.Lastname)
            .HasColumnName(Columns.Lastname);

        builder
            .Property(t => t.IdentityUserId)
            .HasColumnName(Columns.IdentityUserId);
        #endregion

        builder.AddAuditableProperties();
    }
}
