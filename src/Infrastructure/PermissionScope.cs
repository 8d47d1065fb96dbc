using System.Security.Claims;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Core.Extensions;
using Microsoft.AspNetCore.Http;
using solneVik.Permissions.Configuration;
using solneVik.Permissions.Infrastructure.Implementations;

namespace solneVik.Permissions.Infrastructure;

/// <summary>
/// The cross-service resource scope a permission is evaluated against. Every id is nullable: a null id means the
/// resource does not apply to the request, while Guid.Empty marks a resource present on the route without a resolved id.
/// </summary>
public sealed record PermissionScope(
	Guid? ClientId = null,
	Guid? OperationId = null,
	Guid? ParticipantId = null,
	ModuleType[]? Modules = null,
	TechnicalModuleType? TechnicalModule = null)
{
	/// <summary>
	/// Builds the scope from the current request route, so the same values apply as for endpoint
	/// authorization. A route resource without an id becomes Guid.Empty rather than null, keeping
	/// "present" distinct from "not applicable".
	/// </summary>
	public static PermissionScope FromRoute(HttpContext httpContext)
	{
		var context = new HttpRequestAuthorizationContext();
		context.Build(httpContext);

		return new PermissionScope(
			Collapse(context.Context.ClientId),
			Collapse(context.Context.OperationId),
			Collapse(context.Context.ParticipantId),
			context.Context.Modules,
			context.Context.TechnicalModule);
	}

	/// <summary>
	/// Reverses FromRoute for evaluation outside a request. Identity comes only from the principal:
	/// the identity user id claim and the "client_id" claim. Guid.Empty stays present; null becomes
	/// absent.
	/// </summary>
	internal HttpRequestAuthorizationContext.RequestContext ToRequestContext(ClaimsPrincipal user)
		=> new()
		{
			SsoUserId = user.TryGetIdentityUserId(),
			ApplicationClientId = user.FindFirst(Constants.JwtClientId)?.Value,
			ClientId = Expand(ClientId),
			OperationId = Expand(OperationId),
			ParticipantId = Expand(ParticipantId),
			Modules = Modules,
			TechnicalModule = TechnicalModule
		};

	/// <summary>Converts an optional route identifier to null when absent, otherwise to its Guid or Guid.Empty.</summary>
	private static Guid? Collapse(Optional<Guid?> value) => value.IsPresent ? value.Value ?? Guid.Empty : null;

	/// <summary>Converts a scope identifier back to an optional route identifier; null becomes absent.</summary>
	private static Optional<Guid?> Expand(Guid? value) => value.HasValue ? new Optional<Guid?>(true, value) : Optional<Guid?>.Empty;
}
