/*
 * Answers a request for one article's lines across a company's price lists, for a tab that lists
 * them as a table. Handle hands three things to ExecuteHandlerAsync of the base class: the
 * request, the ReadCommitted level and MainHandleDelegate. The base class then calls
 * MainHandleAsync back with the context and transaction it supplies. The query runs on that
 * context, and its rows go out through SuccedResponseAsync.
 */
using System.Data;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Queries;

/// <summary>
/// Lists an article's line in every price list of the company, with the list's name and currency.
/// The rows are read before the context closes and handed on as an IQueryable over that list.
/// </summary>
public class ObtenirTarifaArticlesPerArticleFormTabTabularReqHandler
    : TarifesReqHandlerBase<ObtenirTarifaArticlesPerArticleFormTabTabularReq, IQueryable<ObtenirTarifaArticlesPerArticleFormTabTabularRes>>,
      IRequestHandler<ObtenirTarifaArticlesPerArticleFormTabTabularReq, Result<IQueryable<ObtenirTarifaArticlesPerArticleFormTabTabularRes>>>
{
    public ObtenirTarifaArticlesPerArticleFormTabTabularReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                                                   ILogger<ObtenirTarifaArticlesPerArticleFormTabTabularReqHandler> logger)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        // Handle passes this delegate on, so this assignment is what ties the base class's
        // execution to MainHandleAsync below.
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(ObtenirTarifaArticlesPerArticleFormTabTabularReqHandler);
    }

    public Task<Result<IQueryable<ObtenirTarifaArticlesPerArticleFormTabTabularRes>>> Handle(ObtenirTarifaArticlesPerArticleFormTabTabularReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);

    public async Task<Result<IQueryable<ObtenirTarifaArticlesPerArticleFormTabTabularRes>>> MainHandleAsync(ObtenirTarifaArticlesPerArticleFormTabTabularReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // The article is matched through the Article navigation's Id, not through CodiArticle.
        // NomTarifa and CodiMoneda come through the Tarifa navigation. EF Core turns both
        // navigations into joins inside the one query, so the null-forgiving marks only quiet the
        // compiler. No OrderBy is applied, so the row order is whatever the database returns.
        var rows = await ctx.Set<TarifaArticle>()
                            .Where(l => l.CodiEmpresa == req.CodiEmpresa && l.Article!.Id == req.IdArticle)
                            .Select(l => new ObtenirTarifaArticlesPerArticleFormTabTabularRes
                            {
                                CodiEmpresa = l.CodiEmpresa,
                                CodiTarifa = l.CodiTarifa,
                                NomTarifa = l.Tarifa!.NomTarifa,
                                CodiMoneda = l.Tarifa.CodiMoneda,
                                CodiArticle = l.CodiArticle,
                                Preu = l.Preu,
                                PercentMarge = l.PercentMarge,
                                DescompteUnit = l.DescompteUnit,
                                PercentDescompte1 = l.PercentDescompte1,
                                PercentDescompte2 = l.PercentDescompte2,
                                PercentComisio = l.PercentComisio,
                                CodiMarge = l.CodiMarge,
                                CodiLlistar = l.CodiLlistar
                            })
                            .ToListAsync(cancellationToken);

        // The list is already in memory, so any LINQ a caller adds to this IQueryable runs over
        // that list, not the database. An article with no lines hands an empty sequence to
        // SuccedResponseAsync.
        return await SuccedResponseAsync(rows.AsQueryable());
    }
}
