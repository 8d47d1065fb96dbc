/*
 * Maps the two permission enums to PostgreSQL enum types at two levels: on the Npgsql data source
 * that reads values, and on the Entity Framework options that translate queries. Both default to
 * the same schema.
 */
using dalrimex.Agency.Core;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Participant.Core;
using solneVik.SSO.Core;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;

namespace solneVik.Permissions;

public static class Extensions
{
    public static void RegisterPermissionsEnums(this NpgsqlDataSourceBuilder builder,
        string schema = "permissions")
    {
        // The whole schema-qualified string goes through ToSnakeCase, so the schema is converted
        // along with the type name.
        builder.MapEnum<PermissionRoleType>($"{schema}.PermissionRoleType".ToSnakeCase());
        builder.MapEnum<PermissionSpaceType>($"{schema}.PermissionSpaceType".ToSnakeCase());
    }

    public static void MapPermissionsEnums(this NpgsqlDbContextOptionsBuilder builder,
        string schema = "permissions")
    {
        // Here the schema is passed apart, unconverted. Both registrations must resolve to the
        // same database type.
        builder.MapEnum<PermissionRoleType>(nameof(PermissionRoleType).ToSnakeCase(), schema);
        builder.MapEnum<PermissionSpaceType>(nameof(PermissionSpaceType).ToSnakeCase(), schema);
    }
}
