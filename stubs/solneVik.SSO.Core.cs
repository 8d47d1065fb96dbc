// Stand-in for the package solneVik.SSO.Core, which no registry serves: only the members that
// solneVik.Permissions calls or implements.
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using solneVik.SSO.Core.Domain.IdentityUsers;
using solneVik.SSO.Core.Domain.Tenants;

namespace solneVik.SSO.Core.Domain.Tenants
{
    /// <summary>Host: the platform's own staff; Client: the tenants of customers.</summary>
    public enum TenantType { Host, Client }

    public interface ITenant
    {
        TenantType Type { get; set; }
    }
}

namespace solneVik.SSO.Core.Domain.IdentityUsers
{
    public interface IIdentityUserWithNavigation
    {
        Guid Id { get; set; }
        ITenant Tenant { get; }
    }
}

namespace solneVik.SSO.Core.Persistence
{
    /// <summary>Attributes and EF Core conventions map the tenant; the base adds nothing.</summary>
    public abstract class TenantConfiguration<TTenant> : IEntityTypeConfiguration<TTenant> where TTenant : class, ITenant
    {
        public virtual void Configure(EntityTypeBuilder<TTenant> builder)
        {
        }
    }

    /// <summary>Attributes and EF Core conventions map the identity user; the base adds nothing.</summary>
    public abstract class IdentityUserConfiguration<TIdentityUser> : IEntityTypeConfiguration<TIdentityUser>
        where TIdentityUser : class, IIdentityUserWithNavigation
    {
        public virtual void Configure(EntityTypeBuilder<TIdentityUser> builder)
        {
        }
    }
}

namespace solneVik.SSO.Core
{
    /// <summary>The single sign-on's enums as PostgreSQL enums of the sso schema.</summary>
    public static class SsoEnumExtensions
    {
        private const string Schema = "sso";

        public static void MapSSOEnums(this NpgsqlDbContextOptionsBuilder builder) =>
            builder.MapEnum<TenantType>(nameof(TenantType).ToSnakeCase(), Schema);

        public static void RegisterSSOEnums(this NpgsqlDataSourceBuilder builder) =>
            builder.MapEnum<TenantType>($"{Schema}.{nameof(TenantType)}".ToSnakeCase());
    }
}
