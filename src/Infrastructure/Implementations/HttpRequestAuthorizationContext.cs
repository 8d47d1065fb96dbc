/*
 * Reads the route values, the request path and the user claims of an HTTP request once, and stores
 * them in a RequestContext that the permission handler then reads. Build(HttpContext) reads ids
 * from route values as optional Guids. It maps the first path segment to a technical module and
 * its module list, and takes the SSO user id and the application client id from the claims.
 * Build(RequestContext) copies a context that is already built. Both overloads set a flag, so a
 * later Build(HttpContext) returns without reading the request again.
 */
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Core.Extensions;
using Microsoft.AspNetCore.Authorization.Policy;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Routing;
using solneVik.Permissions.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace solneVik.Permissions.Infrastructure.Implementations;


/// <summary>
/// I'm not an application service and don't transform data, nothing expect the authorization handler to call me,
/// i'm a mediator object, parsing and storing expensive route data as soon as possible
///
/// The Authz flow should be
/// | Request => HttpAuthorizationContext |
/// | Requirement => AuthorizationPolicy.CreateGlobalPolicy => PermissionDescriptor |
/// | Validation => PermissionAuthorizationHandler |
/// </summary>
public sealed partial class HttpRequestAuthorizationContext
{
    public RequestContext Context { get; } = new();
    private const string ClientIdRoute = "clientId";
    private const string OperationIdRoute = "operationId";
    private const string EventIdRoute = "eventId";
    private const string CommunityIdRoute = "communityId";
    private const string ParticipantIdRoute = "participantId";

    private bool _isBuilt = false;
    /// <summary>
    /// Builds the request context strictly once, ensuring it holds the definitive context of an HTTP request.
    /// </summary>
    public void Build(HttpContext httpContext)
    {
        // Once built, any later call leaves Context unchanged, so the first request this instance
        // saw keeps its data.
        if (_isBuilt) return;

        var routeData = httpContext.GetRouteData();
        var (module, modules) = GetModule(httpContext);

        Context.ClientId = GetClientId(routeData);
        Context.OperationId = GetOperationId(routeData);
        Context.ParticipantId = GetParticipantId(routeData);
        Context.RequestPath = httpContext.Request.Path;
        Context.TechnicalModule = module;
        Context.Modules = modules;
        Context.SsoUserId = httpContext.User.TryGetIdentityUserId();
        Context.ApplicationClientId = httpContext.User.FindFirst(Constants.JwtClientId)?.Value;
        _isBuilt = true;
    }

    /// <summary>
    /// Copies every field from the other context and marks this one built, so a later
    /// Build(HttpContext) does nothing. Unlike that overload, it does not check _isBuilt and
    /// overwrites any values already set.
    /// </summary>
    public void Build(RequestContext other)
    {
        Context.RequestPath = other.RequestPath;
        Context.SsoUserId = other.SsoUserId;
        Context.ApplicationClientId = other.ApplicationClientId;
        Context.ClientId = other.ClientId;
        Context.OperationId = other.OperationId;
        Context.ParticipantId = other.ParticipantId;
        Context.TechnicalModule = other.TechnicalModule;
        Context.Modules = other.Modules;
        _isBuilt = true;
    }

    private static Optional<Guid?> GetClientId(RouteData routeData)
    {
        return TryGetFromRoute(routeData, ClientIdRoute);
    }
    private static Optional<Guid?> GetOperationId(RouteData routeData)
    {
        // Falls back from operationId to eventId to communityId, and a key wins only if it is
        // present and parses as a Guid. For example, operationId "abc" (present, null) followed by
        // a valid eventId returns the eventId. The communityId result is returned as it is, so it
        // may be absent, or present with a null value.
        var operationId = TryGetFromRoute(routeData, OperationIdRoute);
        if (operationId is { IsPresent: true, Value: not null })
            return operationId;

        var eventId = TryGetFromRoute(routeData, EventIdRoute);
        if (eventId is { IsPresent: true, Value: not null })
            return eventId;

        return TryGetFromRoute(routeData, CommunityIdRoute);
    }

    private static Optional<Guid?> GetParticipantId(RouteData routeData) => TryGetFromRoute(routeData, ParticipantIdRoute);

    private static (TechnicalModuleType? module, ModuleType[] modules) GetModule(HttpContext httpContext)
    {
        // For example, the path "/some-module/items" splits into ["some-module", "items"], and
        // removing hyphens from the first segment gives "somemodule", which is then matched
        // against the enum names ignoring case.
        var segments = ((string)httpContext.Request.Path).Split('/', StringSplitOptions.RemoveEmptyEntries);
        var raw = segments.FirstOrDefault()?.Replace("-", "");
        // Enum.TryParse also accepts numeric strings, so the name check makes only real enum names
        // count. An empty path leaves raw null, TryParse fails, and the result is (null, []).
        if (!Enum.TryParse(raw, ignoreCase: true, out TechnicalModuleType technicalModule)
            || !Enum.GetNames<TechnicalModuleType>().Contains(raw, StringComparer.OrdinalIgnoreCase))
            return (null, []);
        // UMA returns null modules rather than an empty array, so code reading Modules must allow
        // null.
        if (technicalModule == TechnicalModuleType.UMA)
            return (technicalModule, null);

        return (technicalModule, GetModules(technicalModule));
    }
    internal static ModuleType[] GetModules(TechnicalModuleType technicalModule)
    {
        // A module missing from the hierarchy gets an empty array; a listed one gets its modules
        // as a new array.
        if (!ModuleHelpers.ModulesHierarchy.TryGetValue(technicalModule, out var value))
        {
            return [];
        }

        return value.ToArray();
    }
    private static Optional<Guid?> TryGetFromRoute(RouteData routeData, string key)
    {
        // Returns one of three results. A missing or blank value gives (false, null), a Guid
        // string gives (true, id), and any other text gives (true, null), so callers can tell "not
        // in the route" apart from "not a Guid".
        var raw = routeData.Values[key]?.ToString();

        if (string.IsNullOrWhiteSpace(raw))
            return new(false, null);

        if (Guid.TryParse(raw, out var id))
            return new(true, id);

        return new(true, null);
    }

    public sealed partial record RequestContext
    {
        public string RequestPath { get; set; } = string.Empty;

        // || SsoUserId | ApplicationClientId |
        // || OK        | null               | => User
        // || null      | OK                 | => Application
        // || null      | null               | => Anonymous
        public Guid? SsoUserId { get; set; }
        public string? ApplicationClientId { get; set; }
        [NotMapped]
        public bool IsApplication => !string.IsNullOrWhiteSpace(ApplicationClientId);

        [NotMapped]
        public bool IsUser => SsoUserId.HasValue;

        public Optional<Guid?> ClientId { get; set; } = Optional<Guid?>.Empty;
        public Optional<Guid?> OperationId { get; set; } = Optional<Guid?>.Empty;
        public Optional<Guid?> ParticipantId { get; set; } = Optional<Guid?>.Empty;
        public TechnicalModuleType? TechnicalModule { get; set; }
        /// <summary>
        /// The default is an empty array, but Build can set this to null for UMA.
        /// </summary>
        public ModuleType[] Modules { get; set; } = [];
    }
}
