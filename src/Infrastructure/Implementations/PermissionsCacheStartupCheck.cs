/*
 * Stops the host during startup when no FusionCache under the permissions cache name is
 * registered, so a missing registration shows up before the first permission check. The check runs
 * in StartingAsync, the earliest lifecycle hook, and every other hook does nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using solneVik.Permissions.Configuration;
using ZiggyCreatures.Caching.Fusion;

namespace solneVik.Permissions.Infrastructure.Implementations;

internal sealed class PermissionsCacheStartupCheck(IServiceProvider services) : IHostedLifecycleService
{
    public Task StartingAsync(CancellationToken cancellationToken)
    {
        // A missing cache provider and a missing named cache both reach the throw, because the
        // null-conditional call yields null in either case.
        _ = services.GetService<IFusionCacheProvider>()?.GetCacheOrNull(PermissionsCacheConstants.Name)
            ?? throw new InvalidOperationException(
                $"solneVik.Permissions: no FusionCache named '{PermissionsCacheConstants.Name}' is registered; " +
                "call services.AddPermissionsCache(configuration) next to AddAuthorizationServices.");

        return Task.CompletedTask;
    }

    public Task StartAsync(CancellationToken cancellationToken) =>
        Task.CompletedTask;

    public Task StartedAsync(CancellationToken cancellationToken) =>
        Task.CompletedTask;

    public Task StoppingAsync(CancellationToken cancellationToken) =>
        Task.CompletedTask;

    public Task StopAsync(CancellationToken cancellationToken) =>
        Task.CompletedTask;

    public Task StoppedAsync(CancellationToken cancellationToken) =>
        Task.CompletedTask;
}
