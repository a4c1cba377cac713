/*
 * Request carrying Preu and the margin, discount and commission values for one CodiArticle within
 * CodiTarifa and CodiEmpresa. It is answered with a Result wrapping ModificarTarifaArticleRes.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

/// <summary>
/// Declared as a class rather than a record like its neighbours, so two instances compare by
/// reference and not by their property values.
/// </summary>
public class ModificarTarifaArticleReq : IRequest<Result<ModificarTarifaArticleRes>>, IFeatureReq
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
    public string CodiArticle { get; init; } = string.Empty;
    public decimal Preu { get; init; }
    public decimal PercentMarge { get; init; }
    public decimal DescompteUnit { get; init; }
    public decimal PercentDescompte1 { get; init; }
    public decimal PercentDescompte2 { get; init; }
    public decimal PercentComisio { get; init; }
    public SNEnum CodiMarge { get; init; }
    public SNEnum CodiLlistar { get; init; }
}
