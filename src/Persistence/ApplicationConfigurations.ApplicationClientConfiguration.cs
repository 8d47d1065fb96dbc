/*
 * Maps application clients to the permissions.ApplicationClient table, building on the shared
 * entity mapping from ApplicationEntityConfiguration. Configure calls the one-argument
 * ConfigureEntity. That method passes this class's table and schema to the base three-argument
 * overload, then names the client's own columns. The internal class fixes the generic type to
 * ApplicationClient so the model can apply it.
 */
using dalrimex.Core.Extensions.Persistence;
using solneVik.Permissions.Domain.ApplicationClients;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace solneVik.Permissions.Persistence;

internal class ApplicationClientConfiguration : ApplicationClientConfiguration<ApplicationClient>;

public abstract class ApplicationClientConfiguration<TApplicationClient> : ApplicationEntityConfiguration<TApplicationClient>
    where TApplicationClient : class, IApplicationClient
{
    /// <summary>
    /// This struct is private, so it cannot clash with the base class's own private Table;
    /// Table.Name here always resolves to "ApplicationClient".
    /// </summary>
    private struct Table
    {
        public const string Schema = "permissions";

        public const string Name = "ApplicationClient";
    }

    /// <summary>
    /// Each constant equals its own name through nameof, so columns match property names; for
    /// example, ClientId maps to column "ClientId".
    /// </summary>
    private struct Columns
    {
        public const string ClientId = nameof(ClientId);
        public const string ClientName = nameof(ClientName);
        public const string ExternalReference = nameof(ExternalReference);
    }

    public override void Configure(EntityTypeBuilder<TApplicationClient> builder)
    {
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TApplicationClient> builder)
    {
        ConfigureEntity(builder, Table.Name, Table.Schema);

        #region CONFIGURATION OF TABLE COLUMNS
        builder
            .Property(t => t.ClientId)
            .HasColumnName(Columns.ClientId);

        builder
            .Property(t => t.ClientName)
            .HasColumnName(Columns.ClientName);

        builder
            .Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);
        #endregion

        builder.AddAuditableProperties();
    }
}
