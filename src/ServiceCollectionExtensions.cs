/*
 * Wires the permissions module into dependency injection. The connection-string overload builds an
 * Npgsql data source with every module's enum mappings and registers the read context with
 * matching Entity Framework mappings. It then calls the generic overload, which adds one
 * authorization policy per PermissionType value and the scoped permission services.
 * AddPermissionsCache separately registers the named FusionCache and its invalidator.
 */
using System.Text.Json;
using dalrimex.Agency.Core;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Participant.Core;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Infrastructure;
using solneVik.Permissions.Infrastructure.Implementations;
using solneVik.SSO.Core;
using solneVik.SSO.Core.Domain.Tenants;
using Npgsql;
using solneVik.Permissions.Configuration;
using ZiggyCreatures.Caching.Fusion;
using ZiggyCreatures.Caching.Fusion.Serialization.SystemTextJson;
using Microsoft.Extensions.Caching.StackExchangeRedis;
using Microsoft.Extensions.Configuration;

using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.DependencyInjection;


namespace solneVik.Permissions;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddAuthorizationServices(
        this IServiceCollection services, string connectionString)
    {
        // One data source is built per call and captured by the options lambda, so every context
        // instance shares its connections and enum mappings.
        var dataSource = GetDataSource(connectionString);
        services.AddDbContext<IAuthorizationReadDbContext,AuthorizationReadDbContext>(
            builder => builder.UseNpgsql(dataSource, opts =>
                {
                    // Map enums from the business modules
                    // to access them using Entity Framework
                    // backend implementation
                    opts.MapAgencyEnums();
                    opts.MapPermissionsEnums();
                    opts.MapRegistrationEnums();
                    opts.MapSSOEnums();
                    // This mirrors the data-source mapping of TechnicalModuleType into the
                    // "agency" schema in GetDataSource.
                    opts.MapEnum<TechnicalModuleType>(nameof(TechnicalModuleType).ToSnakeCase(), "agency");
                    
                    // Collection includes load through separate SQL queries rather than one joined
                    // query.
                    opts.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery);
                })
                .ConfigureWarnings(warnings =>
                {
                    // Suppresses the warning Entity Framework raises when the model differs from
                    // the latest migration snapshot.
                    warnings.Ignore(RelationalEventId.PendingModelChangesWarning);
                }),
                ServiceLifetime.Scoped);

        return services.AddAuthorizationServices<AuthorizationReadDbContext>();
    }
    
    public static IServiceCollection AddAuthorizationServices<TContext>(
        this IServiceCollection services) where TContext : class, IAuthorizationReadDbContext
    {
        var authorizationBuilder = services.AddAuthorizationBuilder();

        // The policy name is the enum member's name, so renaming a member changes the name that
        // authorize attributes must use.
        foreach (var permission in Enum.GetValues<PermissionType>())
        {
            // The requirement is created outside the callback, so the policy holds this one
            // instance.
            var permissionRequirement = PermissionRequirement.Create(permission);

            authorizationBuilder.AddPolicy(permission.ToString(), policy =>
            {
                policy.Requirements.Add(permissionRequirement);
            });
        }
        
        // Through the connection-string overload this registers the interface a second time, and
        // single resolution returns this last registration.
        services.AddScoped<IAuthorizationReadDbContext, TContext>();
        services.AddScoped<IAuthorizationHandler, PermissionAuthorizationHandler>();
        services.AddScoped<PermissionService>();
        services.AddScoped<HttpRequestAuthorizationContext>();
        // Resolves to the scoped PermissionService instance, so both service types share one
        // object per scope.
        services.AddScoped<IPermissionService>(provider => provider.GetRequiredService<PermissionService>());
        services.AddScoped<IPermissionEvaluator, PermissionEvaluator>();
        // Fails the host at start when AddPermissionsCache was not called.
        services.AddHostedService<PermissionsCacheStartupCheck>();
        
        return services;
    }
    
    /// <summary>
    /// Registers the FusionCache named "permissions" that PermissionService reads through, and its invalidator.
    /// Its distributed layer is Redis at the connection string named PermissionsCacheConstants.ConnectionName;
    /// without one, the cache is memory-only.
    /// </summary>
    public static IServiceCollection AddPermissionsCache(this IServiceCollection services, IConfiguration configuration)
    {
        // The key prefix keeps these entries apart from other users of a shared distributed cache.
        var builder = services.AddFusionCache(PermissionsCacheConstants.Name)
            .WithCacheKeyPrefix(PermissionsCacheConstants.KeyPrefix)
            .WithDefaultEntryOptions(PermissionsCacheOptions.CreateEntryOptions())
            .WithSerializer(new FusionCacheSystemTextJsonSerializer(PermissionsCacheOptions.Json));

        // The pattern takes this branch only when the connection string is non-null.
        if (configuration.GetConnectionString(PermissionsCacheConstants.ConnectionName) is { } redis)
            builder.WithDistributedCache(new RedisCache(new RedisCacheOptions { Configuration = redis }));

        // A singleton, so one invalidator serves the whole application lifetime.
        services.AddSingleton<PermissionsCacheInvalidator>();
        return services;
    }

    private static NpgsqlDataSource GetDataSource(string connectionString)
    {
        var builder = new NpgsqlDataSourceBuilder(connectionString);
        // Enum mappings must be added before Build, which fixes the data source's configuration.
        builder.MapEnum<TechnicalModuleType>($"agency.{nameof(TechnicalModuleType)}".ToSnakeCase());
        builder.RegisterAgencyEnums();
        builder.RegisterPermissionsEnums();
        builder.RegisterRegistrationEnums();
        builder.RegisterSSOEnums();
        
        // EnableDynamicJson lets Npgsql read and write arbitrary types as json with
        // System.Text.Json. jsonb does not keep key order, so metadata such as a type
        // discriminator can come back after other properties, and
        // AllowOutOfOrderMetadataProperties lets deserialization accept that.
        builder.EnableDynamicJson()
            .ConfigureJsonOptions(new JsonSerializerOptions
            {
                AllowOutOfOrderMetadataProperties = true
            });
        
        return builder.Build();
    }
}
