/*
 * Handles the update request for a price list. Handle passes the validator and request to the base
 * ExecuteHandlerAsync. The constructor registers MainHandleAsync as MainHandleDelegate. That
 * method loads the tracked Tarifa by company and code and fails with a translated message when it
 * is absent. Otherwise it maps the request onto the entity and saves it, answering with the list's
 * codes.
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

/// <summary>Stores the new values of an existing price list.</summary>
public class ModificarTarifaReqHandler : TarifesReqHandlerBase<ModificarTarifaReq, ModificarTarifaRes>,
                                         IRequestHandler<ModificarTarifaReq, Result<ModificarTarifaRes>>
{
    private readonly IMapper _mapper;
    private readonly IValidator<ModificarTarifaReq> _validator;

    public ModificarTarifaReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                     ILogger<ModificarTarifaReqHandler> logger, IMapper mapper, IValidator<ModificarTarifaReq> validator)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        _mapper = mapper;
        _validator = validator;
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(ModificarTarifaReqHandler);
    }

    public Task<Result<ModificarTarifaRes>> Handle(ModificarTarifaReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(_validator, req, cancellationToken);

    public async Task<Result<ModificarTarifaRes>> MainHandleAsync(ModificarTarifaReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // The lookup uses the company and list codes from the request.
        var tarifa = await ctx.Set<Tarifa>()
                              .FirstOrDefaultAsync(t => t.CodiEmpresa == req.CodiEmpresa && t.CodiTarifa == req.CodiTarifa, cancellationToken);
        // No mapping or save happens for a price list that does not exist.
        if (tarifa is null)
            return Result<ModificarTarifaRes>.Fail(MyTrad["El registre no existeix!"]);

        // Updates the loaded entity in place so that SaveChangesAsync issues an UPDATE, not an
        // INSERT.
        _mapper.Map(req, tarifa);
        await ctx.SaveChangesAsync(cancellationToken);

        // Keys are read from the entity after the save.
        return await SuccedResponseAsync(new ModificarTarifaRes { CodiEmpresa = tarifa.CodiEmpresa, CodiTarifa = tarifa.CodiTarifa });
    }
}
