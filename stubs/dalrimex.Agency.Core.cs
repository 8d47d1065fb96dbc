// Stand-in for the package dalrimex.Agency.Core, which no registry serves: only the members that
// solneVik.Permissions calls or implements.
using dalrimex.Agency.Core.Domain.Clients;
using dalrimex.Agency.Core.Domain.Contracts;
using dalrimex.Agency.Core.Domain.LicensePlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Licenses;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Agency.Core.Domain.OperationPlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Operations;
using dalrimex.Agency.Core.Domain.PlatformModuleVersions;
using dalrimex.Agency.Core.Domain.Platforms;
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;

namespace dalrimex.Agency.Core.Domain.Modules
{
    /// <summary>The applications of the platform; each one groups business modules.</summary>
    public enum TechnicalModuleType { Agency, Registration, Programme, Document, Role, UMA }

    /// <summary>The business modules that a licence or an operation enables.</summary>
    public enum ModuleType { Registration, Programme, Abstract, SpeakerManagement, Document }

    public enum ModuleMode { Production, Test }

    public interface IModule
    {
        ModuleType Type { get; set; }
    }

    public static class ModuleHelpers
    {
        /// <summary>The business modules of each technical module that has any.</summary>
        public static readonly IReadOnlyDictionary<TechnicalModuleType, ModuleType[]> ModulesHierarchy =
            new Dictionary<TechnicalModuleType, ModuleType[]>
            {
                [TechnicalModuleType.Registration] = [ModuleType.Registration],
                [TechnicalModuleType.Programme] = [ModuleType.Programme, ModuleType.Abstract, ModuleType.SpeakerManagement],
                [TechnicalModuleType.Document] = [ModuleType.Document],
            };
    }
}

namespace dalrimex.Agency.Core.Domain.Clients
{
    public interface IClient;
}

namespace dalrimex.Agency.Core.Domain.Contracts
{
    public enum ClientServiceLevel { Standard, Premium }

    public interface IContractWithNavigation
    {
        Guid ClientId { get; set; }
        IClient Client { get; }
    }
}

namespace dalrimex.Agency.Core.Domain.Licenses
{
    public interface ILicenseWithNavigation
    {
        IContractWithNavigation Contract { get; }
        IOperation Operation { get; }
    }
}

namespace dalrimex.Agency.Core.Domain.Platforms
{
    public interface IPlatform;
}

namespace dalrimex.Agency.Core.Domain.PlatformModuleVersions
{
    public interface IPlatformModuleVersionWithNavigation
    {
        IPlatform Platform { get; }
        IModule Module { get; }
    }
}

namespace dalrimex.Agency.Core.Domain.LicensePlatformModuleVersions
{
    public interface ILicensePlatformModuleVersionWithNavigation
    {
        Guid LicenseId { get; set; }
        Guid PlatformModuleVersionId { get; set; }
        ILicenseWithNavigation License { get; }
        IPlatformModuleVersionWithNavigation PlatformModuleVersion { get; }
    }
}

namespace dalrimex.Agency.Core.Domain.OperationPlatformModuleVersions
{
    public interface IOperationPlatformModuleVersionWithNavigation
    {
        Guid OperationId { get; set; }
        Guid PlatformModuleVersionId { get; set; }
        IOperation Operation { get; }
        IPlatformModuleVersionWithNavigation PlatformModuleVersion { get; }
    }
}

namespace dalrimex.Agency.Core.Domain.Operations
{
    /// <summary>What kind of operation a row of the operation table is.</summary>
    public enum Nature { Event, Community, Project }

    public interface IOperation
    {
        Guid Id { get; set; }
        Guid ClientId { get; set; }
    }

    public interface IEvent : IOperation
    {
        Guid? CommunityId { get; set; }
    }

    public interface ICommunity : IOperation;

    public interface IProject : IOperation;
}

namespace dalrimex.Agency.Core.Persistence
{
    /// <summary>
    /// Attributes and EF Core conventions map these entities; the bases add only what they can't: the keys of
    /// the join rows.
    /// </summary>
    public abstract class AgencyConfiguration<TEntity> : IEntityTypeConfiguration<TEntity> where TEntity : class
    {
        public virtual void Configure(EntityTypeBuilder<TEntity> builder)
        {
        }
    }

    public abstract class ClientConfiguration<TClient> : AgencyConfiguration<TClient> where TClient : class, IClient;

    public abstract class ContractConfiguration<TContract> : AgencyConfiguration<TContract>
        where TContract : class, IContractWithNavigation;

    public abstract class LicenseConfiguration<TLicense> : AgencyConfiguration<TLicense>
        where TLicense : class, ILicenseWithNavigation;

    public abstract class ModuleConfiguration<TModule> : AgencyConfiguration<TModule> where TModule : class, IModule;

    public abstract class PlatformConfiguration<TPlatform> : AgencyConfiguration<TPlatform>
        where TPlatform : class, IPlatform;

    public abstract class PlatformModuleVersionConfiguration<TPlatformModuleVersion> : AgencyConfiguration<TPlatformModuleVersion>
        where TPlatformModuleVersion : class, IPlatformModuleVersionWithNavigation;

    public abstract class OperationConfiguration<TOperation> : AgencyConfiguration<TOperation>
        where TOperation : class, IOperation;

    public abstract class EventConfiguration<TEvent> : AgencyConfiguration<TEvent> where TEvent : class, IEvent;

    public abstract class CommunityConfiguration<TCommunity> : AgencyConfiguration<TCommunity>
        where TCommunity : class, ICommunity;

    public abstract class ProjectConfiguration<TProject> : AgencyConfiguration<TProject>
        where TProject : class, IProject;

    public abstract class LicensePlatformModuleVersionConfiguration<TLicensePlatformModuleVersion>
        : AgencyConfiguration<TLicensePlatformModuleVersion>
        where TLicensePlatformModuleVersion : class, ILicensePlatformModuleVersionWithNavigation
    {
        public override void Configure(EntityTypeBuilder<TLicensePlatformModuleVersion> builder) =>
            builder.HasKey(t => new { t.LicenseId, t.PlatformModuleVersionId });
    }

    public abstract class OperationPlatformModuleVersionConfiguration<TOperationPlatformModuleVersion>
        : AgencyConfiguration<TOperationPlatformModuleVersion>
        where TOperationPlatformModuleVersion : class, IOperationPlatformModuleVersionWithNavigation
    {
        public override void Configure(EntityTypeBuilder<TOperationPlatformModuleVersion> builder) =>
            builder.HasKey(t => new { t.OperationId, t.PlatformModuleVersionId });
    }
}

namespace dalrimex.Agency.Core
{
    /// <summary>
    /// The agency enums as PostgreSQL enums of the agency schema; TechnicalModuleType is left to the caller.
    /// </summary>
    public static class AgencyEnumExtensions
    {
        private const string Schema = "agency";

        public static void MapAgencyEnums(this NpgsqlDbContextOptionsBuilder builder)
        {
            builder.MapEnum<ModuleType>(nameof(ModuleType).ToSnakeCase(), Schema);
            builder.MapEnum<ModuleMode>(nameof(ModuleMode).ToSnakeCase(), Schema);
            builder.MapEnum<Nature>(nameof(Nature).ToSnakeCase(), Schema);
            builder.MapEnum<ClientServiceLevel>(nameof(ClientServiceLevel).ToSnakeCase(), Schema);
        }

        public static void RegisterAgencyEnums(this NpgsqlDataSourceBuilder builder)
        {
            builder.MapEnum<ModuleType>($"{Schema}.{nameof(ModuleType)}".ToSnakeCase());
            builder.MapEnum<ModuleMode>($"{Schema}.{nameof(ModuleMode)}".ToSnakeCase());
            builder.MapEnum<Nature>($"{Schema}.{nameof(Nature)}".ToSnakeCase());
            builder.MapEnum<ClientServiceLevel>($"{Schema}.{nameof(ClientServiceLevel)}".ToSnakeCase());
        }
    }
}
