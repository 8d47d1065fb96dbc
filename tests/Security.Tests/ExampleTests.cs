/*
 * Runs the example web application in memory against the fixture's database and Redis. It sends
 * requests with and without the identity header and expects 200 for the granted client, 403 for
 * another client, and 401 when no header is sent.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc.Testing;
using solneVik.Permissions.Configuration;
using solneVik.SSO.Core.Domain.Tenants;
using solneVik.SSO.StandIn;

namespace solneVik.Permissions.Tests;

[Collection(DatabaseCollection.Name)]
public sealed class ExampleTests(DatabaseFixture fixture)
{
    [Fact]
    public async Task The_example_allows_a_granted_user_and_refuses_the_others()
    {
        var client = Guid.NewGuid();
        var user = await fixture.AddUserAsync(TenantType.Host, new Grant(PermissionRoleType.ClientManager, client));
        await using var example = new WebApplicationFactory<Program>().WithWebHostBuilder(host => host
            .UseSetting("ConnectionStrings:Permissions", DatabaseFixture.Postgres)
            .UseSetting($"ConnectionStrings:{PermissionsCacheConstants.ConnectionName}", DatabaseFixture.Redis));
        var http = example.CreateClient();
        // Only this client carries the header. The client made on 541 has none, so its request is
        // unauthenticated.
        http.DefaultRequestHeaders.Add(SignInStandInHandler.IdentityUserIdHeader, user.ToString());

        Assert.Equal(HttpStatusCode.OK, (await http.GetAsync($"/agency/clients/{client}")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await http.GetAsync($"/agency/clients/{Guid.NewGuid()}")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await example.CreateClient().GetAsync($"/agency/clients/{client}")).StatusCode);
    }
}
