/*
 * Handles the update request for one article's line in a price list. Handle passes the validator
 * and request to the base ExecuteHandlerAsync. The constructor registers MainHandleAsync as
 * MainHandleDelegate. That method loads the tracked line by its three codes and fails with a
 * translated message if none matches. Otherwise it copies the request onto the line with
 * AutoMapper, saves, and returns the line's codes.
 */
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Commands;

/// <summary>Stores the new price terms of an article's line in a price list.</summary>
public class ModificarTarifaArticleReqHandler : TarifesReqHandlerBase<ModificarTarifaArticleReq, ModificarTarifaArticleRes>,
                                                IRequestHandler<ModificarTarifaArticleReq, Result<ModificarTarifaArticleRes>>
{
    private readonly IMapper _mapper;
    private readonly IValidator<ModificarTarifaArticleReq> _validator;

    public ModificarTarifaArticleReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                            ILogger<ModificarTarifaArticleReqHandler> logger, IMapper mapper,
                                            IValidator<ModificarTarifaArticleReq> validator)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        _mapper = mapper;
        _validator = validator;
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(ModificarTarifaArticleReqHandler);
    }

    public Task<Result<ModificarTarifaArticleRes>> Handle(ModificarTarifaArticleReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(_validator, req, cancellationToken);

    public async Task<Result<ModificarTarifaArticleRes>> MainHandleAsync(ModificarTarifaArticleReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // All three codes are needed; company and list alone would match every line of the list.
        var line = await ctx.Set<TarifaArticle>()
                            .FirstOrDefaultAsync(l => l.CodiEmpresa == req.CodiEmpresa && l.CodiTarifa == req.CodiTarifa
                                                      && l.CodiArticle == req.CodiArticle, cancellationToken);
        // A missing line ends the request before anything is mapped or saved.
        if (line is null)
            return Result<ModificarTarifaArticleRes>.Fail(MyTrad["El registre no existeix!"]);

        // Mapping onto the tracked instance rather than into a new one lets EF detect the changed
        // columns and update the existing row. Which fields are copied is set by the AutoMapper
        // map for this request and entity.
        _mapper.Map(req, line);
        await ctx.SaveChangesAsync(cancellationToken);

        // The codes are read back from the entity after the mapping and save.
        return await SuccedResponseAsync(new ModificarTarifaArticleRes
        {
            CodiEmpresa = line.CodiEmpresa, CodiTarifa = line.CodiTarifa, CodiArticle = line.CodiArticle
        });
    }
}
