/*
 * Answers the currency query with every currency, ordered by code and projected to the minimal
 * shape inside the database query. Handle runs MainHandleAsync through the base class in a
 * read-committed transaction, which commits when the result succeeds. It uses the base
 * ExecuteHandlerAsync overload that runs no validator.
 */
using System.Data;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Queries;

/// <summary>Lists the currencies by code, as the price-list form's combo shows them.</summary>
public class ObtenirMonedesReqHandler : TarifesReqHandlerBase<ObtenirMonedesReq, List<MonedaMinimalRes>>,
                                        IRequestHandler<ObtenirMonedesReq, Result<List<MonedaMinimalRes>>>
{
    private readonly IMapper _mapper;

    public ObtenirMonedesReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad,
                                    ILogger<ObtenirMonedesReqHandler> logger, IMapper mapper)
        : base(dbCtxWrapperFactory, trad, logger)
    {
        _mapper = mapper;
        // The base class runs whatever delegate is assigned here, so it must be set in the
        // constructor before Handle is called.
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(ObtenirMonedesReqHandler);
    }

    public Task<Result<List<MonedaMinimalRes>>> Handle(ObtenirMonedesReq req, CancellationToken cancellationToken) =>
        ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);

    public async Task<Result<List<MonedaMinimalRes>>> MainHandleAsync(ObtenirMonedesReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        var monedes = await ctx.Set<Moneda>()
                               .OrderBy(m => m.CodiMoneda)
                               .ProjectTo<MonedaMinimalRes>(_mapper.ConfigurationProvider)
                               .ToListAsync(cancellationToken);

        // An empty currency table gives a successful empty list, not a failure.
        return await SuccedResponseAsync(monedes);
    }
}
