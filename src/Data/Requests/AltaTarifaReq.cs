/*
 * Immutable request record holding a full set of tariff fields under CodiEmpresa and CodiTarifa.
 * Through IRequest, its handler is typed to answer with a Result wrapping AltaTarifaRes.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

public record AltaTarifaReq : IRequest<Result<AltaTarifaRes>>, IFeatureReq
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
    /// <summary>
    /// Defaults to string.Empty, so a request built without this value carries an empty string
    /// rather than null. CodiMoneda does the same.
    /// </summary>
    public string NomTarifa { get; init; } = string.Empty;
    public string CodiMoneda { get; init; } = string.Empty;
    public decimal PercentMarge { get; init; }
    public int DecimalsArrodoniment { get; init; }
    public decimal DescompteUnit { get; init; }
    public decimal PercentDescompte1 { get; init; }
    public decimal PercentDescompte2 { get; init; }
    public decimal PercentComisio { get; init; }
    public SNEnum CodiMarge { get; init; }
    public SNEnum CodiLlistar { get; init; }
}
