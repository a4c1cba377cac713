/*
 * MediatR request carrying CodiEmpresa and CodiTarifa; its handler answers with a Result wrapping
 * a queryable of ObtenirTarifaArticleTabularRes rows.
 */
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;
using System.Linq;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

public record ObtenirTarifaArticlesTabularReq : IRequest<Result<IQueryable<ObtenirTarifaArticleTabularRes>>>
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
}
