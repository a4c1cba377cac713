/*
 * Immutable request record with the same properties as AltaTarifaReq. It differs only in being
 * answered with a Result wrapping ModificarTarifaRes.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

/// <summary>
/// As a record, two requests with equal property values are equal, so a copy made with a with
/// expression that changes nothing compares equal to the original.
/// </summary>
public record ModificarTarifaReq : IRequest<Result<ModificarTarifaRes>>, IFeatureReq
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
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
