/*
 * Maps parent-child links between permission roles to the permissions.PermissionRoleHierarchy
 * table. The generic class maps the composite key, the visibility flag and auditable columns; the
 * internal subclass adds two required relationships, and only the parent side has an inverse
 * collection.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using dalrimex.Core.Extensions.Persistence;

namespace solneVik.Permissions.Persistence;

internal class PermissionRoleHierarchyConfiguration : PermissionRoleHierarchyConfiguration<PermissionRoleHierarchy>
{
	public override void Configure(EntityTypeBuilder<PermissionRoleHierarchy> builder)
	{
		base.Configure(builder);

		// Deleting the parent entity cascades to every link where it is the parent, reached
		// through its Children collection.
		builder.HasOne(x => x.Parent)
			.WithMany(x => x.Children)
			.HasForeignKey(x => x.ParentId)
			.IsRequired()
			.OnDelete(DeleteBehavior.Cascade);

		// Child has no inverse navigation; deleting the child also cascades, so a removed role
		// leaves no links on either side.
		builder.HasOne(x => x.Child)
			.WithMany()
			.HasForeignKey(x => x.ChildId)
			.IsRequired()
			.OnDelete(DeleteBehavior.Cascade);
	}
}

public abstract class PermissionRoleHierarchyConfiguration<TPermissionRoleHierarchy> : IEntityTypeConfiguration<TPermissionRoleHierarchy>
	where TPermissionRoleHierarchy : class, IPermissionRoleHierarchy
{
	internal struct Table
	{
		public const string Schema = "permissions";
		public const string Name = "PermissionRoleHierarchy";
	}

	internal struct Columns
	{
		public const string ParentId = "ParentId";
		public const string ChildId = "ChildId";
		public const string IsVisible = "IsVisible";
	}

	public virtual void Configure(EntityTypeBuilder<TPermissionRoleHierarchy> builder)
	{
		builder.ToTable(Table.Name, Table.Schema);

		ConfigureEntity(builder);
	}

	protected void ConfigureEntity(EntityTypeBuilder<TPermissionRoleHierarchy> builder)
	{
		// Each parent-child pair can be stored only once.
		builder.HasKey(t => new { t.ParentId, t.ChildId });

		builder.Property(t => t.ParentId)
			.HasColumnName(Columns.ParentId)
			.IsRequired();
		builder.Property(t => t.ChildId)
			.HasColumnName(Columns.ChildId)
			.IsRequired();
		builder.Property(t => t.IsVisible)
			.HasColumnName(Columns.IsVisible)
			.IsRequired();

		builder.AddAuditableProperties();
	}
}
