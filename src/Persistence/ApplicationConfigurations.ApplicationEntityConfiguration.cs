/*
 * Provides the shared mapping for application entities: the table name and schema, a primary key
 * on Id, and the auditable properties. Configure maps the type to permissions.ApplicationEntity.
 * Derived configurations instead call the protected ConfigureEntity with their own table and
 * schema.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using dalrimex.Core.Extensions.Persistence;
using solneVik.Permissions.Domain.ApplicationEntities;

namespace solneVik.Permissions.Persistence;

public abstract class ApplicationEntityConfiguration<TApplicationEntity> : IEntityTypeConfiguration<TApplicationEntity>
    where TApplicationEntity : class, IApplicationEntity
{
    private struct Table
    {
        public const string Schema = "permissions";

        public const string Name = "ApplicationEntity";
    }

    private struct Columns
    {
        public const string Id = nameof(Id);
    }

    public virtual void Configure(EntityTypeBuilder<TApplicationEntity> builder)
    {
        ConfigureEntity(builder, Table.Name, Table.Schema);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TApplicationEntity> builder, string tableName, string schemaName)
    {
        builder
            .ToTable(tableName, schemaName);

        #region CONFIGURATION OF TABLE PRIMARY KEY
        builder
            .HasKey(t => t.Id);
        #endregion

        #region CONFIGURATION OF TABLE COLUMNS
        // If Id still holds its CLR default on insert, EF leaves it out and the database generates
        // it with uuid_generate_v4(). That PostgreSQL function needs the uuid-ossp extension to be
        // installed.
        builder
            .Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();
        #endregion

        builder.AddAuditableProperties();
    }
}
