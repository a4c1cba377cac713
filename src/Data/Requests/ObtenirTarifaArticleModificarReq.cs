/*
 * Immutable request keyed by CodiEmpresa, CodiTarifa and CodiArticle, answered with a Result
 * wrapping a TarifaArticleModel. Unlike the other requests here, it does not implement
 * IFeatureReq.
 */
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Models;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

public record ObtenirTarifaArticleModificarReq : IRequest<Result<TarifaArticleModel>>
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
    public string CodiArticle { get; init; } = string.Empty;
}
