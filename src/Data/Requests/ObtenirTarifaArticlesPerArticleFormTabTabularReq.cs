/*
 * MediatR request carrying a company code and an article Guid; its handler answers with a Result
 * wrapping a queryable of ObtenirTarifaArticlesPerArticleFormTabTabularRes rows.
 */
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;
using System;
using System.Linq;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

public record ObtenirTarifaArticlesPerArticleFormTabTabularReq : IRequest<Result<IQueryable<ObtenirTarifaArticlesPerArticleFormTabTabularRes>>>
{
    public int CodiEmpresa { get; init; }
    public Guid IdArticle { get; init; }
}
