// Sign-in stand-in: the ERP signs its users in, and that service is not part of this plug-in.
// Every request is signed in as the user set in appsettings.json (User: Name, Role, CodiEmpresa).
using System.Security.Claims;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Options;

namespace Example;

public class StandInAuthenticationHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger,
                                          UrlEncoder encoder, IConfiguration configuration)
    : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
{
    public const string SchemeName = "StandIn";

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        var user = configuration.GetSection("User");
        var identity = new ClaimsIdentity(
        [
            new Claim(ClaimTypes.Name, user["Name"] ?? string.Empty),
            new Claim(ClaimTypes.Role, user["Role"] ?? string.Empty),
            new Claim("CodiEmpresa", user["CodiEmpresa"] ?? string.Empty)
        ], SchemeName);
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), SchemeName)));
    }
}
