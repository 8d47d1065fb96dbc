/*
 * Maps permission roles to the permissions.PermissionRole table and, for the concrete
 * PermissionRole model, links roles and permissions many-to-many. Configure sets the table and
 * then calls ConfigureEntity, which maps the key, index and columns; the internal subclass runs
 * that first and then adds the relationship. A derived mapping that calls ConfigureEntity directly
 * must set the table itself.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using dalrimex.Core.Extensions.Persistence;

namespace solneVik.Permissions.Persistence;

internal class PermissionRoleConfiguration : PermissionRoleConfiguration<PermissionRole>
{
	public override void Configure(EntityTypeBuilder<PermissionRole> builder)
	{
		base.Configure(builder);

		// Neither side names a join type, so EF Core builds a join entity for the role-permission
		// pairs from these two collection navigations.
		builder.HasMany(pr => pr.Permissions)
			.WithMany(p => p.PermissionRoles);
	}
}

public abstract class PermissionRoleConfiguration<TPermissionRole> : IEntityTypeConfiguration<TPermissionRole>
	where TPermissionRole : class, IPermissionRole
{
	private struct Table
	{
		public const string Schema = "permissions";
		public const string Name = "PermissionRole";
	}

	private struct Columns
	{
		public const string Id = "Id";
		public const string Type = "Type";
		public const string Space = "Space";
		public const string Name = "Name";
		public const string Description = "Description";
		public const string IsRestrictedClient = "IsRestrictedClient";
		public const string IsRestrictedOperation = "IsRestrictedOperation";
	}

	public virtual void Configure(EntityTypeBuilder<TPermissionRole> builder)
	{
		builder.ToTable(Table.Name, Table.Schema);

		ConfigureEntity(builder);
	}

	protected void ConfigureEntity(EntityTypeBuilder<TPermissionRole> builder)
    {
		builder.HasKey(t => t.Id);
		// Allows at most one role per Type value.
		builder.HasIndex(t => t.Type).IsUnique();

		// Ids come from PostgreSQL's uuid_generate_v4 when an insert omits them.
		builder.Property(t => t.Id)
			.HasColumnName(Columns.Id)
			.IsRequired()
			.HasDefaultValueSql("uuid_generate_v4()");
		builder.Property(t => t.Type)
			.HasColumnName(Columns.Type)
			.IsRequired();
		builder.Property(t => t.Space)
			.HasColumnName(Columns.Space)
			.IsRequired();
		builder.Property(t => t.Name)
			.HasColumnName(Columns.Name)
			.IsRequired();
		builder.Property(t => t.Description)
			.HasColumnName(Columns.Description)
			.IsRequired();
		builder.Property(t => t.IsRestrictedClient)
			.HasColumnName(Columns.IsRestrictedClient)
			.IsRequired();
		builder.Property(t => t.IsRestrictedOperation)
			.HasColumnName(Columns.IsRestrictedOperation)
			.IsRequired();

		builder.AddAuditableProperties();
	}
}
