/*
 * Answers a request for the lines of one price list of a company, shaped by the projection that DI
 * supplies. Handle gives ExecuteHandlerAsync the request, ReadCommitted and MainHandleDelegate.
 * The base class then calls MainHandleAsync back with its context and transaction.
 */
using System.Data;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Data.Projections;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Queries;

/// <summary>
/// Lists the article lines of one price list through TarifaArticleTabularProj. The rows are read
/// before the context closes and handed on as an IQueryable over that list.
/// </summary>
public class ObtenirTarifaArticlesTabularReqHandler : TarifesReqHandlerBase<ObtenirTarifaArticlesTabularReq, IQueryable<ObtenirTarifaArticleTabularRes>>,
                                                      IRequestHandler<ObtenirTarifaArticlesTabularReq, Result<IQueryable<ObtenirTarifaArticleTabularRes>>>
{
    /// <summary>
    /// Kept for every call of MainHandleAsync, which asks it for the projection anew each time.
    /// </summary>
    private readonly ITarifaArticleTabularProj _proj;

    public ObtenirTarifaArticlesTabularReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                                  ILogger<ObtenirTarifaArticlesTabularReqHandler> logger, ITarifaArticleTabularProj proj)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        _proj = proj;
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(ObtenirTarifaArticlesTabularReqHandler);
    }

    public Task<Result<IQueryable<ObtenirTarifaArticleTabularRes>>> Handle(ObtenirTarifaArticlesTabularReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);

    public async Task<Result<IQueryable<ObtenirTarifaArticleTabularRes>>> MainHandleAsync(ObtenirTarifaArticlesTabularReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // GetToDtoDataAsync is awaited with the same ctx before Select receives its result, so the
        // projection is built first. The query then filters, projects and is read by ToListAsync.
        // No OrderBy is applied here.
        var rows = await ctx.Set<TarifaArticle>()
                            .Where(l => l.CodiEmpresa == req.CodiEmpresa && l.CodiTarifa == req.CodiTarifa)
                            .Select(await _proj.GetToDtoDataAsync(ctx))
                            .ToListAsync(cancellationToken);

        // Any further LINQ on this IQueryable runs over the in-memory list, not the database. A
        // list with no lines gives an empty sequence.
        return await SuccedResponseAsync(rows.AsQueryable());
    }
}
