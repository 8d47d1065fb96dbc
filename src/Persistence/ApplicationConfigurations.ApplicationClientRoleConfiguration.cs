/*
 * Maps application client roles to permissions.ApplicationClientRole, building on the shared role
 * mapping from ApplicationEntityRoleConfiguration. The generic Configure calls the one-argument
 * ConfigureEntity. That method hands this table and schema to the base overload, which sets the
 * key, Id and role columns. It then adds a unique index over the role's scope and a required
 * ApplicationClientId column. The internal subclass applies all of that through base.Configure and
 * adds only the relationship to the client.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using dalrimex.Core.Extensions.Persistence;
using solneVik.Permissions.Domain.ApplicationClientRoles;
using solneVik.Permissions.Domain.ApplicationEntityRoles;
using solneVik.Permissions.Domain.ApplicationEntities;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

namespace solneVik.Permissions.Persistence;

/// <summary>
/// Configures ApplicationClientRole, adding the navigation to its client on top of the generic mapping.
/// </summary>
internal class ApplicationClientRoleConfiguration : ApplicationClientRoleConfiguration<ApplicationClientRole>
{
    public override void Configure(EntityTypeBuilder<ApplicationClientRole> builder)
    {
        base.Configure(builder);

        #region CONFIGURATION OF FOREIGN KEY
        // WithMany() without an argument means the client exposes no collection of roles.
        // ApplicationClientId is the foreign key, and because the generic mapping marks it
        // required, every role row must reference a client.
        builder
            .HasOne(cr => cr.ApplicationClient)
            .WithMany()
            .HasForeignKey(cr => cr.ApplicationClientId);
        #endregion
    }
}

public abstract class ApplicationClientRoleConfiguration<TApplicationClientRole> : ApplicationEntityRoleConfiguration<TApplicationClientRole>
    where TApplicationClientRole : class, IApplicationClientRole
{
    private struct Table
    {
        public const string Schema = "permissions";

        public const string Name = "ApplicationClientRole";
    }

    private struct Columns
    {
        public const string ApplicationClientId = nameof(ApplicationClientId);
    }

    public override void Configure(EntityTypeBuilder<TApplicationClientRole> builder)
    {
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TApplicationClientRole> builder)
    {
        ConfigureEntity(builder, Table.Name, Table.Schema);

        #region CONFIGURATION OF TABLE INDEXES
        // One row per combination of these five values; nulls count as equal, so a row with a null
        // ClientId, OperationId or Module is rejected as a duplicate too.
        builder
            .HasIndex(t => new
            {
                t.ApplicationClientId,
                t.PermissionRoleType,
                t.ClientId,
                t.OperationId,
                t.Module
            })
            .IsUnique()
            .AreNullsDistinct(false);
        #endregion

        #region CONFIGURATION OF TABLE COLUMNS
        // Marked NOT NULL, so a role row cannot exist without a client; it is also the first
        // column of the unique index above.
        builder
            .Property(t => t.ApplicationClientId)
            .HasColumnName(Columns.ApplicationClientId)
            .IsRequired();
        #endregion

        builder.AddAuditableProperties();
    }
}
