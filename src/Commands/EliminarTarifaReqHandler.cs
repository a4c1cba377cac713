/*
 * Handles the delete request for a price list found by company and code. Handle passes the
 * validator and request to the base ExecuteHandlerAsync. The constructor registers MainHandleAsync
 * as MainHandleDelegate. That method looks the list up, fails with a translated message when none
 * matches, and otherwise removes and saves it. It echoes the request's keys back.
 */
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

/// <summary>Deletes a price list; its article lines go with it.</summary>
public class EliminarTarifaReqHandler : TarifesReqHandlerBase<EliminarTarifaReq, EliminarTarifaRes>,
                                        IRequestHandler<EliminarTarifaReq, Result<EliminarTarifaRes>>
{
    private readonly IValidator<EliminarTarifaReq> _validator;

    public EliminarTarifaReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                    ILogger<EliminarTarifaReqHandler> logger, IValidator<EliminarTarifaReq> validator)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        _validator = validator;
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(EliminarTarifaReqHandler);
    }

    public Task<Result<EliminarTarifaRes>> Handle(EliminarTarifaReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(_validator, req, cancellationToken);

    public async Task<Result<EliminarTarifaRes>> MainHandleAsync(EliminarTarifaReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // Found by the business codes, not by the Guid Id.
        var tarifa = await ctx.Set<Tarifa>()
                              .FirstOrDefaultAsync(t => t.CodiEmpresa == req.CodiEmpresa && t.CodiTarifa == req.CodiTarifa, cancellationToken);
        // Nothing is removed or saved when the list does not exist; the message key is translated
        // through MyTrad.
        if (tarifa is null)
            return Result<EliminarTarifaRes>.Fail(MyTrad["El registre no existeix!"]);

        // The cascade configured in MyAppDbContext makes the price list's TarifaArticle lines go
        // with it.
        ctx.Set<Tarifa>().Remove(tarifa);
        await ctx.SaveChangesAsync(cancellationToken);

        // Built from the request, since the entity no longer exists after the save.
        return await SuccedResponseAsync(new EliminarTarifaRes { CodiEmpresa = req.CodiEmpresa, CodiTarifa = req.CodiTarifa });
    }
}
