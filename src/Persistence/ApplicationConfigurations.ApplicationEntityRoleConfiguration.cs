/*
 * Provides the shared mapping for role rows that grant a permission role type, optionally narrowed
 * by client, operation and module. Configure maps the type to permissions.ApplicationEntityRole.
 * Derived configurations, such as the client role mapping, call the protected ConfigureEntity with
 * their own table, so each role kind gets a separate table with the same columns. The Id key and
 * its database default match the entity mapping but are set up separately here, because this class
 * does not derive from ApplicationEntityConfiguration.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Core.Extensions.Persistence;
using solneVik.Permissions.Domain.ApplicationEntityRoles;

namespace solneVik.Permissions.Persistence;

public abstract class
    ApplicationEntityRoleConfiguration<TApplicationEntityRole> : IEntityTypeConfiguration<TApplicationEntityRole>
    where TApplicationEntityRole : class, IApplicationEntityRole
{
    private struct Columns
    {
        public const string Id = nameof(Id);
        public const string PermissionRoleType = nameof(PermissionRoleType);
        public const string ClientId = nameof(ClientId);
        public const string OperationId = nameof(OperationId);
        public const string Module = nameof(Module);
    }

    private struct Table
    {
        public const string Schema = "permissions";

        public const string Name = "ApplicationEntityRole";
    }

    public virtual void Configure(EntityTypeBuilder<TApplicationEntityRole> builder)
    {
        ConfigureEntity(builder, Table.Name, Table.Schema);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TApplicationEntityRole> builder,
        string tableName, string schemaName)
    {
        builder
            .ToTable(tableName, schemaName);

        #region CONFIGURATION OF TABLE PRIMARY KEY
        builder
            .HasKey(t => t.Id);
        #endregion

        #region CONFIGURATION OF TABLE COLUMNS
        builder
            .Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();

        builder
            .Property(t => t.PermissionRoleType)
            .HasColumnName(Columns.PermissionRoleType)
            .IsRequired();

        // ClientId and OperationId are not marked required, so their CLR types decide whether they
        // accept null.
        builder
            .Property(t => t.ClientId)
            .HasColumnName(Columns.ClientId);

        builder
            .Property(t => t.OperationId)
            .HasColumnName(Columns.OperationId);

        // Stored as text through EF's built-in conversion to string, not in the property's own
        // type.
        builder
            .Property(t => t.Module)
            .HasColumnName(Columns.Module)
            .HasConversion<string>();
        #endregion

        builder.AddAuditableProperties();
    }
}
