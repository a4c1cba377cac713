using System.Security.Claims;

namespace MyApp.Tarifes.StdFormPlugin.Infrastructure;

public static class UserClaims
{
    /// <summary>The roles that may change price lists: those TarifaFormView allows.</summary>
    private static readonly string[] RolsModificar = ["Admin", "User", "ResponsableMagatzem"];

    /// <summary>The signed-in user's company, from its CodiEmpresa claim.</summary>
    public static int GetCodiEmpresa(this ClaimsPrincipal user) =>
        int.TryParse(user.FindFirst("CodiEmpresa")?.Value, out var codiEmpresa) ? codiEmpresa : 0;

    public static bool CanModificar(this ClaimsPrincipal user) => RolsModificar.Any(user.IsInRole);
}
