// Stand-in for the single sign-on that issues the tokens, which is not rebuilt here: an authentication handler
// that turns request headers into the claims that solneVik.Permissions reads. A request without them stays
// unauthenticated.
using System.Security.Claims;
using System.Text.Encodings.Web;
using dalrimex.Core.Extensions;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace solneVik.SSO.StandIn;

public sealed class SignInStandInHandler(
    IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
    : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
{
    public const string SchemeName = "SignInStandIn";

    /// <summary>Becomes the identity user id claim.</summary>
    public const string IdentityUserIdHeader = "X-Identity-User-Id";

    /// <summary>Becomes the client_id claim of an API client.</summary>
    public const string ClientIdHeader = "X-Client-Id";

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        Claim[] claims =
        [
            .. Claims(IdentityUserIdHeader, ClaimsPrincipalExtensions.IdentityUserIdClaimType),
            .. Claims(ClientIdHeader, "client_id")
        ];
        return Task.FromResult(claims.Length == 0
            ? AuthenticateResult.NoResult()
            : AuthenticateResult.Success(new AuthenticationTicket(
                new ClaimsPrincipal(new ClaimsIdentity(claims, SchemeName)), SchemeName)));
    }

    private IEnumerable<Claim> Claims(string header, string claimType) =>
        Request.Headers[header].Where(value => !string.IsNullOrWhiteSpace(value)).Select(value => new Claim(claimType, value!));
}

public static class SignInStandInExtensions
{
    public static AuthenticationBuilder AddSignInStandIn(this IServiceCollection services) =>
        services.AddAuthentication(SignInStandInHandler.SchemeName)
            .AddScheme<AuthenticationSchemeOptions, SignInStandInHandler>(SignInStandInHandler.SchemeName, null);
}
