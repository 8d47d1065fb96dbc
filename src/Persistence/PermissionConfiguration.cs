/*
 * Maps permissions to the permissions.Permission table, with a database-generated id, the
 * permission type kept as text and a required exposure flag. The internal class binds the generic
 * mapping to the concrete Permission model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Domain.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

namespace solneVik.Permissions.Persistence;

internal class PermissionConfiguration : PermissionConfiguration<Permission>
{
}

public abstract class PermissionConfiguration<TPermission> : IEntityTypeConfiguration<TPermission>
	where TPermission : class, IPermission
{
	private struct Table
	{
		public const string Schema = "permissions";
		public const string Name = "Permission";
	}

	private struct Columns
	{
		public const string Id = "Id";
		public const string Type = "Type";
		public const string IsExposed = "IsExposed";
	}

	public virtual void Configure(EntityTypeBuilder<TPermission> builder)
	{
		builder.ToTable(Table.Name, Table.Schema);
		builder.HasKey(t => t.Id);

		// The default relies on PostgreSQL's uuid_generate_v4 from the uuid-ossp extension, so an
		// insert that omits the id gets one from the database.
		builder.Property(t => t.Id)
			.HasColumnName(Columns.Id)
			.IsRequired()
			.HasDefaultValueSql("uuid_generate_v4()");
		builder.Property(t => t.Type)
			.HasColumnName(Columns.Type)
			.IsRequired()
			.HasConversion(
				permissionType => permissionType.ToString(),
				databaseValue => ParsePermissionType(databaseValue));
		builder.Property(t => t.IsExposed)
			.HasColumnName(Columns.IsExposed)
			.IsRequired();
	}

	private static PermissionType ParsePermissionType(string value)
	{
		// Reading is case-insensitive and does not throw: a stored name that matches no member
		// becomes Unknown instead of failing the query.
		return Enum.TryParse(value, true, out PermissionType parsedValue)
			? parsedValue
			: PermissionType.Unknown;
	}
}
