// Stand-in for the package dalrimex.Core, which no registry serves: only the members that
// solneVik.Permissions calls or implements.
using System.Linq.Expressions;
using System.Security.Claims;
using System.Text;
using dalrimex.Core.Interfaces.Entity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Core.Interfaces.Entity
{
    /// <summary>The four audit columns of a row.</summary>
    public interface IAuditable
    {
        string CreatedBy { get; set; }
        DateTime CreatedAt { get; set; }
        string LastModifiedBy { get; set; }
        DateTime LastModifiedAt { get; set; }
    }
}

namespace dalrimex.Core.Extensions
{
    public static class ClaimsPrincipalExtensions
    {
        /// <summary>The claim that carries the identity user id in the tokens of the single sign-on.</summary>
        public const string IdentityUserIdClaimType = "sub";

        /// <summary>The identity user id of the principal, or null when it has none or it is no Guid.</summary>
        public static Guid? TryGetIdentityUserId(this ClaimsPrincipal principal) =>
            Guid.TryParse(principal.FindFirst(IdentityUserIdClaimType)?.Value, out var id) ? id : null;
    }
}

namespace dalrimex.Core.Extensions.Persistence
{
    public static class PersistenceExtensions
    {
        /// <summary>
        /// "agency.TechnicalModuleType" gives "agency.technical_module_type": an underscore goes before an
        /// upper-case letter that follows a lower-case letter or digit, or that starts a word after an acronym.
        /// </summary>
        public static string ToSnakeCase(this string value)
        {
            var builder = new StringBuilder(value.Length + 8);
            for (var i = 0; i < value.Length; i++)
            {
                var c = value[i];
                if (char.IsUpper(c) && i > 0 && (char.IsLower(value[i - 1]) || char.IsDigit(value[i - 1])
                        || char.IsUpper(value[i - 1]) && i + 1 < value.Length && char.IsLower(value[i + 1])))
                    builder.Append('_');
                builder.Append(char.ToLowerInvariant(c));
            }
            return builder.ToString();
        }

        /// <summary>Maps the four audit columns; the times default to the database's clock.</summary>
        public static void AddAuditableProperties<TEntity>(this EntityTypeBuilder<TEntity> builder)
            where TEntity : class, IAuditable
        {
            Audit(builder, t => t.CreatedBy).HasMaxLength(120);
            Audit(builder, t => t.CreatedAt).HasDefaultValueSql("now()");
            Audit(builder, t => t.LastModifiedBy).HasMaxLength(120);
            Audit(builder, t => t.LastModifiedAt).HasDefaultValueSql("now()");
        }

        private static PropertyBuilder<TProperty> Audit<TEntity, TProperty>(EntityTypeBuilder<TEntity> builder,
            Expression<Func<TEntity, TProperty>> property) where TEntity : class =>
            builder.Property(property).HasColumnName(((MemberExpression)property.Body).Member.Name).IsRequired();

        /// <summary>
        /// Gives every table, view, column, key, foreign key and index of the model its snake_case name.
        /// </summary>
        public static void ApplyPostgresNamingConventions(this ModelBuilder modelBuilder)
        {
            foreach (var entity in modelBuilder.Model.GetEntityTypes())
            {
                if (entity.BaseType is null && entity.GetTableName() is { } table)
                    entity.SetTableName(table.ToSnakeCase());
                if (entity.BaseType is null && entity.GetViewName() is { } view)
                    entity.SetViewName(view.ToSnakeCase());
                foreach (var property in entity.GetDeclaredProperties())
                    property.SetColumnName(property.GetColumnName().ToSnakeCase());
            }

            // Key and constraint names are read after the tables are renamed, so their defaults follow.
            foreach (var entity in modelBuilder.Model.GetEntityTypes())
            {
                foreach (var key in entity.GetDeclaredKeys())
                    key.SetName(key.GetName()?.ToSnakeCase());
                foreach (var foreignKey in entity.GetDeclaredForeignKeys())
                    foreignKey.SetConstraintName(foreignKey.GetConstraintName()?.ToSnakeCase());
                foreach (var index in entity.GetDeclaredIndexes())
                    index.SetDatabaseName(index.GetDatabaseName()?.ToSnakeCase());
            }
        }
    }
}
