/*
 * Maps module whitelist entries to the permissions.PermissionModuleWhitelist table, where each row
 * pairs a module with a whitelisted module for one permission type. The internal class binds the
 * generic mapping to the concrete model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Agency.Core.Domain.Modules;
using solneVik.Permissions.Domain.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

namespace solneVik.Permissions.Persistence;

internal class PermissionModuleWhitelistConfiguration : PermissionModuleWhitelistConfiguration<PermissionModuleWhitelist>
{
}

public abstract class PermissionModuleWhitelistConfiguration<TPermissionModuleWhitelist> : IEntityTypeConfiguration<TPermissionModuleWhitelist>
	where TPermissionModuleWhitelist : class, IPermissionModuleWhitelist
{
	private struct Table
	{
		public const string Schema = "permissions";
		public const string Name = "PermissionModuleWhitelist";
	}

	private struct Columns
	{
		public const string Module = "Module";
		public const string WhitelistedModule = "WhitelistedModule";
		public const string PermissionType = "PermissionType";
	}

	public virtual void Configure(EntityTypeBuilder<TPermissionModuleWhitelist> builder)
	{
		builder.ToTable(Table.Name, Table.Schema);
		// The key spans all three columns, so a given module, whitelisted module and permission
		// type can be stored only once, while either module may still appear with other types.
		builder.HasKey(t => new {
			t.Module,
			t.WhitelistedModule,
			t.PermissionType,
		});

		builder.Property(t => t.Module)
			.HasColumnName(Columns.Module)
			.IsRequired();
		builder.Property(t => t.WhitelistedModule)
			.HasColumnName(Columns.WhitelistedModule)
			.IsRequired();
		// Stored as the enum member's name text rather than its number.
		builder.Property(t => t.PermissionType)
			.HasColumnName(Columns.PermissionType)
			.IsRequired()
			.HasConversion<string>();
	}
}
