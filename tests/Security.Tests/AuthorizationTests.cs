/*
 * Integration tests that run the permission evaluator and IPermissionService against the shared
 * database fixture. Each request scope is built from a fake HTTP context, and each user from Grant
 * records. Every test adds users with fresh ids, so rows left by earlier tests do not change its
 * answers. The four operations in the static fields are saved once, by whichever test first calls
 * AddOperationsOnce. The cases cover grants bounded by client, community, operation and module,
 * restricted basic roles, client-tenant users, API clients, the service's direct queries, and a
 * Redis-backed cache shared by two service providers.
 */
using dalrimex.Agency.Core.Domain.Modules;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Infrastructure;
using solneVik.Permissions.Infrastructure.Implementations;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Registration;
using solneVik.Permissions.TestsHelpers;
using solneVik.SSO.Core.Domain.Tenants;
using static solneVik.Permissions.Tests.DatabaseFixture;
using Role = solneVik.Permissions.PermissionRoleType;

namespace solneVik.Permissions.Tests;

[Collection(DatabaseCollection.Name)]
public sealed class AuthorizationTests(DatabaseFixture fixture)
{
    /// <summary>
    /// The client ids are fresh for each run. EventOfCommunity belongs to ClientD and also to
    /// CommunityOfD, so a grant on the community can reach it while EventOfD, with the same client
    /// but no community, stays outside.
    /// </summary>
    private static readonly Guid ClientC = Guid.NewGuid(), ClientD = Guid.NewGuid();
    private static readonly Event EventOfC = new() { Id = Guid.NewGuid(), ClientId = ClientC };
    private static readonly Event EventOfD = new() { Id = Guid.NewGuid(), ClientId = ClientD };
    private static readonly Community CommunityOfD = new() { Id = Guid.NewGuid(), ClientId = ClientD };
    private static readonly Event EventOfCommunity = new() { Id = Guid.NewGuid(), ClientId = ClientD, CommunityId = CommunityOfD.Id };

    /// <summary>The scope of a request to the path, with the route values given.</summary>
    private static PermissionScope Route(string path, params (string Key, Guid Id)[] values)
    {
        // Route values are set as strings, as routing would read them from URL text. The path also
        // matters on its own: the module tests below differ only in the path's first segment
        // (programme, registration, document).
        var http = new DefaultHttpContext();
        http.Request.Path = path;
        foreach (var (key, id) in values)
            http.Request.RouteValues[key] = id.ToString();
        return PermissionScope.FromRoute(http);
    }

    /// <summary>
    /// The client id goes both into the path and into the clientId route value, the same shape as a
    /// real client route.
    /// </summary>
    private static PermissionScope ClientRoute(Guid client) => Route($"/agency/clients/{client}", ("clientId", client));

    private static PermissionScope OperationRoute(string module, Guid operation) =>
        Route($"/{module}/operations/{operation}/participants", ("operationId", operation));

    /// <summary>
    /// Principal(user) carries only the identity-user-id claim, so these checks run with no API
    /// client claim.
    /// </summary>
    private async Task<bool> Allowed(Guid user, PermissionType permission, PermissionScope scope) =>
        await fixture.IsAuthorizedAsync(Principal(user), permission, scope);

    /// <summary>
    /// The field is static because xUnit builds a new instance of the class for each test. Storing
    /// the Task rather than a flag means later tests await the same save. If that save fails, every
    /// later await rethrows the same exception and the save is not retried.
    /// </summary>
    private static Task? _operations;

    /// <summary>The suite's operations, saved by the first test that needs them; the collection runs one test at a time.</summary>
    private Task AddOperationsOnce() =>
        _operations ??= fixture.SaveAsync(EventOfC, EventOfD, CommunityOfD, EventOfCommunity);

    [Fact]
    public async Task The_evaluator_answers_for_the_identity_and_the_scope_of_a_request()
    {
        // The user holds ClientAdministrator bounded to ClientC. The checks expect a refusal for
        // another client, for a permission the role lacks, for a principal with no identity claim,
        // and for an unknown user with an empty scope.
        var user = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.ClientAdministrator, ClientC));

        Assert.True(await Allowed(user, PermissionType.Agency_Client_Read, ClientRoute(ClientC)));
        Assert.False(await Allowed(user, PermissionType.Agency_Client_Read, ClientRoute(ClientD)));
        Assert.False(await Allowed(user, PermissionType.Agency_Client_Create, ClientRoute(ClientC)));
        Assert.False(await fixture.IsAuthorizedAsync(Principal(null), PermissionType.Agency_Client_Read, ClientRoute(ClientC)));
        Assert.False(await Allowed(Guid.NewGuid(), PermissionType.Agency_Client_Read, new PermissionScope()));
    }

    [Fact]
    public void The_walk_reaches_every_role_below_through_shared_descendants()
    {
        // HasPermission works on the role list passed in, taken from StaticDataHelpers, and on the
        // caller's role types. No grant rows are read here.
        using var scope = fixture.Services.CreateScope();
        var service = scope.ServiceProvider.GetRequiredService<IPermissionService>();
        var roles = StaticDataHelpers.GetRoles().ToArray();

        Assert.True(service.HasPermission(roles, [Role.AgencyAdministrator], PermissionType.Registration_Participant_ReadAll));
        Assert.True(service.HasPermission(roles, [Role.AccountManager], PermissionType.Agency_Client_Read));
        Assert.False(service.HasPermission(roles, [Role.AgencyBasic], PermissionType.Agency_Client_Read));
        // Holding two basic roles together still does not add Create, so the union of what they
        // reach below them does not include it.
        Assert.False(service.HasPermission(roles, [Role.ModuleBasic, Role.ClientBasic], PermissionType.Agency_Client_Create));
    }

    [Fact]
    public async Task Grants_count_only_inside_the_client_operation_and_module_they_carry()
    {
        await AddOperationsOnce();
        var byClient = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.ClientAdministrator, ClientC));
        // The community's id is passed as the operation of the grant. The checks on 217 and 218
        // expect it to reach events whose CommunityId matches, and no others.
        var byCommunity = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.OperationManager, Operation: CommunityOfD.Id));
        var byOperation = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.ModuleManager, Operation: EventOfC.Id));
        // This grant has no client and no operation, so only the module bounds it; the checks
        // below run it against EventOfD, a client it never names.
        var byModule = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.ModuleBasic, Module: ModuleType.Programme));
        const PermissionType readAll = PermissionType.Registration_Participant_ReadAll;

        Assert.True(await Allowed(byClient, readAll, OperationRoute("registration", EventOfC.Id)));
        Assert.False(await Allowed(byClient, readAll, OperationRoute("registration", EventOfD.Id)));
        Assert.True(await Allowed(byCommunity, readAll, OperationRoute("registration", EventOfCommunity.Id)));
        Assert.False(await Allowed(byCommunity, readAll, OperationRoute("registration", EventOfD.Id)));
        // Worked case: EventOfC belongs to ClientC. A ModuleManager grant on EventOfC therefore
        // answers for this client-level permission on ClientC's route, but not on ClientD's.
        Assert.True(await Allowed(byOperation, PermissionType.Document_Layout_Client_Read, ClientRoute(ClientC)));
        Assert.False(await Allowed(byOperation, PermissionType.Document_Layout_Client_Read, ClientRoute(ClientD)));
        Assert.True(await Allowed(byModule, readAll, OperationRoute("programme", EventOfD.Id)));
        // A whitelist row opens Programme modules to this permission on Registration routes, and to no other.
        Assert.True(await Allowed(byModule, readAll, OperationRoute("registration", EventOfD.Id)));
        Assert.False(await Allowed(byModule, PermissionType.Programme_Chair_ReadAll, OperationRoute("registration", EventOfD.Id)));
        // The same permission on a document route is refused, so the whitelist row opens
        // Registration routes only, not every module.
        Assert.False(await Allowed(byModule, readAll, OperationRoute("document", EventOfD.Id)));
    }

    [Fact]
    public async Task Restricted_roles_count_inside_a_client_or_operation_only_when_granted_for_it()
    {
        await AddOperationsOnce();
        // AgencyBasic has no client, so the checks expect it to count on the bare collection route
        // and not on a route that names a client.
        var agencyBasic = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.AgencyBasic));
        var clientBasic = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.ClientBasic, ClientC));
        var clientBasicOnEvent = await fixture.AddUserAsync(TenantType.Host, new Grant(Role.ClientBasic, ClientC, EventOfC.Id));

        Assert.True(await Allowed(agencyBasic, PermissionType.Agency_Client_ReadAll, Route("/agency/clients")));
        Assert.False(await Allowed(agencyBasic, PermissionType.Agency_Client_ReadAll, ClientRoute(ClientC)));
        Assert.True(await Allowed(clientBasic, PermissionType.Agency_Client_Read, ClientRoute(ClientC)));
        // A ClientBasic grant bounded by client alone does not reach an operation route inside
        // that client. The grant on 234, which also carries EventOfC, does.
        Assert.False(await Allowed(clientBasic, PermissionType.Agency_Event_Read, OperationRoute("agency", EventOfC.Id)));
        Assert.True(await Allowed(clientBasicOnEvent, PermissionType.Agency_Event_Read, OperationRoute("agency", EventOfC.Id)));
    }

    [Fact]
    public async Task Client_tenants_reach_front_office_permissions_and_their_own_participants()
    {
        await AddOperationsOnce();
        // NewUser returns rows without saving them, so the participant below can reference the
        // application user and be saved in the same SaveChanges.
        var (owner, user, rows) = NewUser(TenantType.Client);
        // The participant is linked to its user both by ApplicationUser and by the user's e-mail.
        var ownParticipant = new Participant { Id = Guid.NewGuid(), Email = user.Email, EventId = EventOfC.Id, ApplicationUser = user };
        await fixture.SaveAsync([.. rows, ownParticipant]);
        var granted = await fixture.AddUserAsync(TenantType.Client, new Grant(Role.ClientAdministrator, ClientC));
        var (host, hostUser, hostRows) = NewUser(TenantType.Host);
        var hostParticipant = new Participant { Id = Guid.NewGuid(), Email = hostUser.Email, EventId = EventOfC.Id, ApplicationUser = hostUser };
        await fixture.SaveAsync([.. hostRows, hostParticipant]);

        // Participant routes carry both the operation id and the participant id as route values.
        PermissionScope Participant(Guid id) => Route($"/registration/operations/{EventOfC.Id}/participants/{id}",
            ("operationId", EventOfC.Id), ("participantId", id));

        // The owner has no grants, yet the test expects it to read its own participant and not
        // another user's participant in the same event.
        Assert.True(await Allowed(owner, PermissionType.Registration_Participant_Read, Participant(ownParticipant.Id)));
        Assert.False(await Allowed(owner, PermissionType.Registration_Participant_Read, Participant(hostParticipant.Id)));
        // The same setup under a Host tenant is refused, so the own-participant path is expected
        // only for Client tenants.
        Assert.False(await Allowed(host, PermissionType.Registration_Participant_Read, Participant(hostParticipant.Id)));
        Assert.True(await Allowed(granted, PermissionType.Registration_Participant_Read, Participant(hostParticipant.Id)));
        // A Host user with the same ClientAdministrator grant is allowed this check in the first
        // test. A Client tenant is refused, so the tenant type narrows which permissions a grant
        // yields.
        Assert.False(await Allowed(granted, PermissionType.Agency_Client_Read, ClientRoute(ClientC)));
    }

    [Fact]
    public async Task Api_clients_are_authorized_through_their_own_grants()
    {
        // The API client id gets a fresh suffix so repeated runs never meet an existing client
        // row.
        var clientId = $"service-{Guid.NewGuid()}";
        var application = new ApplicationClient { Id = Guid.NewGuid(), ClientId = clientId };
        await fixture.SaveAsync(application, new ApplicationClientRole
        {
            ApplicationClient = application, PermissionRoleType = Role.ClientManager, ClientId = ClientC
        });
        var userWithoutGrants = await fixture.AddUserAsync(TenantType.Host);

        // Principal(null, clientId) carries only the client-id claim, so only the application
        // client's own ClientManager grant on ClientC can allow the request.
        Assert.True(await fixture.IsAuthorizedAsync(Principal(null, clientId), PermissionType.Agency_Client_Read, ClientRoute(ClientC)));
        Assert.False(await fixture.IsAuthorizedAsync(Principal(null, clientId), PermissionType.Agency_Client_Read, ClientRoute(ClientD)));
        // When an identity claim is present as well, the expected answer follows that user, who
        // has no grants, and not the application client.
        Assert.False(await fixture.IsAuthorizedAsync(Principal(userWithoutGrants, clientId), PermissionType.Agency_Client_Read, ClientRoute(ClientC)));
    }

    /// <summary>
    /// A minimal IApplicationUserPermission whose four properties are set from the constructor,
    /// used to feed the module queries below.
    /// </summary>
    private sealed class ModulePermission(TechnicalModuleType technicalModule, Guid? client, Guid? operation, ModuleType? module)
        : IApplicationUserPermission
    {
        public TechnicalModuleType TechnicalModuleType { get; set; } = technicalModule;
        public Guid? ClientId { get; set; } = client;
        public Guid? OperationId { get; set; } = operation;
        public ModuleType? Module { get; set; } = module;
    }

    [Fact]
    public async Task The_permission_service_answers_the_queries()
    {
        var client = Guid.NewGuid();
        var operation = new Event { Id = Guid.NewGuid(), ClientId = client };
        var platform = new Platform { Id = Guid.NewGuid() };
        // Each version gets a new Module row of the given type, all on the same platform.
        PlatformModuleVersion Version(ModuleType type) =>
            new() { Id = Guid.NewGuid(), Platform = platform, Module = new Module { Id = Guid.NewGuid(), Type = type } };
        // The license links its contract to the client, so Programme is tied to the client and not
        // to the operation.
        var license = new License { Contract = new Contract { Client = new Client { Id = client } } };
        // The user has AccountBasic on the client, plus ModuleManager on client, operation and the
        // Registration module together.
        var user = await fixture.AddUserAsync(TenantType.Host,
            new Grant(Role.AccountBasic, client), new Grant(Role.ModuleManager, client, operation.Id, ModuleType.Registration));
        await fixture.SaveAsync(
            new OperationPlatformModuleVersion { Operation = operation, PlatformModuleVersion = Version(ModuleType.Registration) },
            new LicensePlatformModuleVersion { License = license, PlatformModuleVersion = Version(ModuleType.Programme) });
        await using var scope = fixture.Services.CreateAsyncScope();
        var service = scope.ServiceProvider.GetRequiredService<IPermissionService>();
        // The scoped request context is built first, as a request would build it, with the user's
        // principal and an empty scope. The module queries below take no user argument.
        scope.ServiceProvider.GetRequiredService<HttpRequestAuthorizationContext>().Build(new PermissionScope().ToRequestContext(Principal(user)));
        var ct = CancellationToken.None;

        Assert.Equal(TenantType.Host, await service.GetTenantTypeAsync(user, ct));
        Assert.Null(await service.GetTenantTypeAsync((Guid?)null, ct));
        // Order sorts by enum value, so the expected list is written in declaration order whatever
        // order the rows come back in.
        Assert.Equal([Role.AccountBasic, Role.ModuleManager], (await service.GetApplicationUserRolesAsync(user, ct)).Select(r => r.PermissionRoleType).Order());
        Assert.Equal(15, (await service.GetPermissionRolesAsync(ct)).Length);
        Assert.True(await service.IsAgencyOrAccountUserAsync(user, ct));
        Assert.True(await service.HasPermissionAsync(user, PermissionType.Registration_Participant_ReadAll, ct));
        // In this overload the client bounds the answer: the granted client returns true and a
        // random one returns false.
        Assert.True(await service.HasPermissionAsync(user, PermissionType.Agency_Client_Read, client, null, ct));
        Assert.False(await service.HasPermissionAsync(user, PermissionType.Agency_Client_Read, Guid.NewGuid(), null, ct));

        // The operation is linked only to a Registration module version, so Registration passes
        // and Programme on the same operation fails.
        Assert.True(await service.IsAuthorizedClientOperationModuleAsync(new ModulePermission(TechnicalModuleType.Registration, client, operation.Id, null), ct));
        Assert.False(await service.IsAuthorizedClientOperationModuleAsync(new ModulePermission(TechnicalModuleType.Programme, client, operation.Id, null), ct));
        // With no operation, the module is checked against the client's license. The license holds
        // only Programme, so Registration fails on 321.
        Assert.True(await service.IsAuthorizedClientOperationModuleAsync(new ModulePermission(TechnicalModuleType.Programme, client, null, ModuleType.Programme), ct));
        Assert.False(await service.IsAuthorizedClientOperationModuleAsync(new ModulePermission(TechnicalModuleType.Registration, client, null, ModuleType.Registration), ct));
        Assert.True(await service.IsAuthorizedClientOperationModuleAsync(new ModulePermission(TechnicalModuleType.Document, null, null, null), ct));

        // The permissions come back only for a context the user's grants and the operation's
        // modules both cover. The Programme context on 328 yields none.
        var permissions = await service.GetAuthorizedClientOperationModulePermissionsAsync(
            new ModulePermission(TechnicalModuleType.Registration, client, operation.Id, ModuleType.Registration), ct);
        Assert.Contains(PermissionType.Registration_Participant_ReadAll, permissions);
        Assert.DoesNotContain(PermissionType.Agency_Client_Read, permissions);
        Assert.Empty(await service.GetAuthorizedClientOperationModulePermissionsAsync(
            new ModulePermission(TechnicalModuleType.Programme, client, operation.Id, ModuleType.Programme), ct));
    }

    [Fact]
    public async Task A_grant_changed_in_the_database_is_read_through_redis_until_invalidated()
    {
        // The user holds ClientManager on ClientC. Its rows are kept so the role rows can be
        // deleted from the database later in the test.
        var (user, applicationUser, rows) = NewUser(TenantType.Host, new Grant(Role.ClientManager, ClientC));
        await fixture.SaveAsync(rows);
        // Two providers with separate memory caches that share one Redis. This acts like two
        // processes: the first call, through `first`, fills both levels of the cache.
        await using var first = CreateServices(Redis);
        await using var second = CreateServices(Redis);
        async Task<bool> Allowed(IServiceProvider services)
        {
            await using var scope = services.CreateAsyncScope();
            return await scope.ServiceProvider.GetRequiredService<IPermissionEvaluator>().IsAuthorizedAsync(
                Principal(user), PermissionType.Agency_Client_Read, ClientRoute(ClientC), CancellationToken.None);
        }

        Assert.True(await Allowed(first));
        await using (var scope = fixture.Services.CreateAsyncScope())
        {
            // The read context is cast to DbContext to write. This uses the fixture's memory-only
            // provider, so neither cache sees the deletion.
            var db = (Microsoft.EntityFrameworkCore.DbContext)scope.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>();
            db.RemoveRange(rows.OfType<ApplicationUserRole>());
            await db.SaveChangesAsync();
        }
        // `second` has an empty memory cache, yet it still allows the request, so the answer comes
        // from the Redis entry written by `first` and not from the database.
        Assert.True(await Allowed(second));

        await first.GetRequiredService<PermissionsCacheInvalidator>().InvalidateApplicationUserRolesAsync(user, CancellationToken.None);
        // After invalidation, `first` rereads the database, where the grant is gone.
        Assert.False(await Allowed(first));
    }
}
