/*
 * Maps user role assignments to the permissions.ApplicationUserRole table, extending the shared
 * entity-role mapping with a required user column, a uniqueness rule and auditable columns;
 * derived configurations can reuse it through ConfigureEntity.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.ApplicationUserRoles;
using dalrimex.Core.Extensions.Persistence;

namespace solneVik.Permissions.Persistence;

public abstract class ApplicationUserRoleConfiguration<TApplicationUserRole> : ApplicationEntityRoleConfiguration<TApplicationUserRole>
        where TApplicationUserRole : class, IApplicationUserRole
{
    private struct Table
    {
        public const string Schema = "permissions";
        public const string Name = "ApplicationUserRole";
    }

    private struct Columns
    {
        public const string ApplicationUserId = "ApplicationUserId";
    }

    public override void Configure(EntityTypeBuilder<TApplicationUserRole> builder)
    {
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TApplicationUserRole> builder)
    {
        // Hands this table's name and schema to the inherited overload first. Because the unique
        // index below treats nulls as equal, a second row for the same user, role type and module
        // with null ClientId and OperationId is rejected instead of allowed.
        ConfigureEntity(builder, Table.Name, Table.Schema);

        // Add unique index over user, permission role, client, operation and module
        builder.HasIndex(t => new { t.ApplicationUserId, t.PermissionRoleType, t.ClientId, t.OperationId, t.Module }).IsUnique().AreNullsDistinct(false);

        builder.Property(t => t.ApplicationUserId)
            .HasColumnName(Columns.ApplicationUserId)
            .IsRequired();

        builder.AddAuditableProperties();
    }
}
