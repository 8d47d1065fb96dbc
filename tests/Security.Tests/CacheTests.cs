/*
 * Two host-level checks of the permissions cache, outside the database collection. The first
 * builds a host with only AddAuthorizationServices and expects it to refuse to start until
 * AddPermissionsCache is added. The second writes an entry through one provider, reads it from a
 * second provider over Redis, invalidates it, and then checks both the writer's memory and a
 * third, fresh provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using solneVik.Permissions.Configuration;
using solneVik.Permissions.Infrastructure.Implementations;
using ZiggyCreatures.Caching.Fusion;

namespace solneVik.Permissions.Tests;

public sealed class CacheTests
{
    [Fact]
    public async Task A_host_starts_only_with_the_permissions_cache()
    {
        var without = Host.CreateApplicationBuilder();
        without.Services.AddAuthorizationServices(DatabaseFixture.Postgres);
        // Build succeeds without the cache; the failure is expected only when the host starts.
        using var failing = without.Build();
        var error = await Assert.ThrowsAsync<InvalidOperationException>(() => failing.StartAsync());
        Assert.Contains("AddPermissionsCache", error.Message);

        var with = Host.CreateApplicationBuilder();
        with.Services.AddAuthorizationServices(DatabaseFixture.Postgres).AddPermissionsCache(with.Configuration);
        using var host = with.Build();
        await host.StartAsync();
        Assert.NotNull(host.Services.GetRequiredService<IFusionCacheProvider>().GetCacheOrNull(PermissionsCacheConstants.Name));
        Assert.NotNull(host.Services.GetRequiredService<PermissionsCacheInvalidator>());
        await host.StopAsync();
    }

    [Fact]
    public async Task An_invalidated_entry_is_gone_from_memory_and_from_redis()
    {
        var identityUserId = Guid.NewGuid();
        var key = PermissionsCacheKeys.GetApplicationUserRoleKey(identityUserId);
        await using var writer = DatabaseFixture.CreateServices(DatabaseFixture.Redis);
        var cache = writer.GetRequiredService<IFusionCacheProvider>().GetCache(PermissionsCacheConstants.Name);
        await cache.SetAsync(key, "cached");
        // `reader` has its own empty memory cache, so the value it finds must come from Redis.
        await using (var reader = DatabaseFixture.CreateServices(DatabaseFixture.Redis))
            Assert.Equal("cached", await reader.GetRequiredService<IFusionCacheProvider>()
                .GetCache(PermissionsCacheConstants.Name).GetOrDefaultAsync<string>(key));

        await writer.GetRequiredService<PermissionsCacheInvalidator>()
            .InvalidateApplicationUserRolesAsync(identityUserId, CancellationToken.None);

        // This checks the writer's own memory level.
        Assert.False((await cache.TryGetAsync<string>(key)).HasValue);
        // A new provider has nothing in memory, so a miss here shows the Redis entry is gone too.
        await using var other = DatabaseFixture.CreateServices(DatabaseFixture.Redis);
        Assert.False((await other.GetRequiredService<IFusionCacheProvider>()
            .GetCache(PermissionsCacheConstants.Name).TryGetAsync<string>(key)).HasValue);
    }
}
