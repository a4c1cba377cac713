/*
 * Builds, per database context, the expression that projects a price-list article line into a grid
 * row.
 */
using System.Linq.Expressions;
using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;

namespace MyApp.Tarifes.StdFormPlugin.Data.Projections;

public interface ITarifaArticleTabularProj : IDisposable
{
    Task<Expression<Func<Domain.Entities.TarifaArticle, ObtenirTarifaArticleTabularRes>>> GetToDtoDataAsync(IDbCtxWrapper ctx);
}
