/*
 * Answers the query for one article line of a price list, found by company, list and article code
 * inside a read-committed transaction. The line is mapped to the edit model, and its two yes/no
 * flags are then set from wrappers in a newly translated list.
 */
using System.Data;
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Queries;

/// <summary>
/// Loads an article's line of a price list for editing, with its flags as translated wrappers. When
/// no line matches, a success carrying no model is returned.
/// </summary>
public class ObtenirTarifaArticleModificarReqHandler : TarifesReqHandlerBase<ObtenirTarifaArticleModificarReq, TarifaArticleModel>,
                                                       IRequestHandler<ObtenirTarifaArticleModificarReq, Result<TarifaArticleModel>>
{
    private readonly IMapper _mapper;

    public ObtenirTarifaArticleModificarReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                                   ILogger<ObtenirTarifaArticleModificarReqHandler> logger, IMapper mapper)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        _mapper = mapper;
        // Handle passes this delegate to the base class, so it must be assigned here.
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(ObtenirTarifaArticleModificarReqHandler);
    }

    public Task<Result<TarifaArticleModel>> Handle(ObtenirTarifaArticleModificarReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);

    public async Task<Result<TarifaArticleModel>> MainHandleAsync(ObtenirTarifaArticleModificarReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // Stays null when no line matches. TarifaArticleFormController reports that case as a
        // missing record in a toast.
        TarifaArticleModel? model = null;
        var line = await ctx.Set<TarifaArticle>()
                            .FirstOrDefaultAsync(l => l.CodiEmpresa == req.CodiEmpresa && l.CodiTarifa == req.CodiTarifa
                                                      && l.CodiArticle == req.CodiArticle, cancellationToken);
        if (line is not null)
        {
            var wrappers = SNTypeWrappers.Translated(MyTrad);
            model = _mapper.Map<TarifaArticleModel>(line);
            // Find returns null only if a stored flag has no matching SNEnum value. Since every
            // defined enum value is wrapped, each defined flag finds its wrapper.
            model.Marge = wrappers.Find(w => w.Type == line.CodiMarge);
            model.Llistar = wrappers.Find(w => w.Type == line.CodiLlistar);
        }

        return await SuccedResponseAsync(model);
    }
}
