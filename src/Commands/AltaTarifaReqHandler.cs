/*
 * Handles the create request for a price list. Handle passes the validator and request to the base
 * ExecuteHandlerAsync. The constructor registers MainHandleAsync as MainHandleDelegate, and it
 * receives a context and transaction wrapper. MainHandleAsync maps the request to a new Tarifa and
 * numbers it, then inserts and saves it. It answers with the new record's Id and codes.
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

/// <summary>Creates a price list with the next free code of its company.</summary>
public class AltaTarifaReqHandler : TarifesReqHandlerBase<AltaTarifaReq, AltaTarifaRes>,
                                    IRequestHandler<AltaTarifaReq, Result<AltaTarifaRes>>
{
    private readonly IMapper _mapper;
    private readonly IValidator<AltaTarifaReq> _validator;

    public AltaTarifaReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                ILogger<AltaTarifaReqHandler> logger, IMapper mapper, IValidator<AltaTarifaReq> validator)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        _mapper = mapper;
        _validator = validator;
        // Gives the base class the method that does the actual work.
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(AltaTarifaReqHandler);
    }

    public Task<Result<AltaTarifaRes>> Handle(AltaTarifaReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(_validator, req, cancellationToken);

    public async Task<Result<AltaTarifaRes>> MainHandleAsync(AltaTarifaReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        var tarifa = _mapper.Map<Tarifa>(req);
        // The Id is always generated here, whatever the mapping produced.
        tarifa.Id = Guid.NewGuid();
        // The company's highest code plus one: codes 1, 2 and 5 give 6, and a company with no
        // lists gets 1. The int? cast makes MaxAsync return null instead of throwing on an empty
        // set; gaps below the maximum are never reused.
        tarifa.CodiTarifa = 1 + (await ctx.Set<Tarifa>()
                                          .Where(t => t.CodiEmpresa == req.CodiEmpresa)
                                          .MaxAsync(t => (int?)t.CodiTarifa, cancellationToken) ?? 0);
        ctx.Set<Tarifa>().Add(tarifa);
        // If two creations read the same maximum, the second save breaks the unique (CodiEmpresa,
        // CodiTarifa) key.
        await ctx.SaveChangesAsync(cancellationToken);

        // Returns the generated Id and code, which the caller did not know before.
        return await SuccedResponseAsync(new AltaTarifaRes { Id = tarifa.Id, CodiEmpresa = tarifa.CodiEmpresa, CodiTarifa = tarifa.CodiTarifa });
    }
}
