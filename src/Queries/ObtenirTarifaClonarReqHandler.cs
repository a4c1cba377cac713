/*
 * Loads one Tarifa by Id, together with its Moneda, and turns it into a TarifaModel to be used as
 * the starting point of a copy. Handle passes the request, ReadCommitted isolation and
 * MainHandleDelegate to the inherited ExecuteHandlerAsync. The constructor points that delegate at
 * MainHandleAsync, which queries through the supplied context, maps the entity with AutoMapper,
 * clears the Id and fills two SNEnum-based fields with translated wrappers. GetTranslation and
 * LogError are overrides the base class can call.
 */
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using MyApp.Application.Features.TarifaFeatures.Specifications;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Domain.Entities;
using System.Data;
using System.Linq.Expressions;
using MyApp.Common.Wrapper;
using System.ComponentModel.DataAnnotations;
using MyApp.Common.Enums;
using MyApp.Common.Extensions;
using MyApp.Application.Infrastructure.DbMessages;

namespace MyApp.Tarifes.StdFormPlugin.Queries 
{
	public class ObtenirTarifaClonarReqHandler : SingleReqHandlerBase<ObtenirTarifaClonarReq, TarifaModel>,
                                                 IRequestHandler<ObtenirTarifaClonarReq, Result<TarifaModel>>
    {
        private ILogger<ObtenirTarifaClonarReqHandler> _logger;
        private IStringLocalizer<TarifesTranslation> _myTrad;
        private IMapper _mapper;
        public ObtenirTarifaClonarReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory,
                                             IStringLocalizer<TarifesTranslation> trad,
                                             ILogger<ObtenirTarifaClonarReqHandler> logger,
                                             IMapper mapper) : base(dbCtxWrapperFactory)
        {
			_logger = logger ?? throw new ArgumentNullException("Logger not injected!");
			_myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
            _mapper = mapper ?? throw new ArgumentNullException("Mapper not injected!");
            // Handle hands this delegate to ExecuteHandlerAsync instead of calling MainHandleAsync
            // directly, so it has to be set before any request arrives.
            MainHandleDelegate = MainHandleAsync;
            MethodInvoker = nameof(ObtenirTarifaClonarReqHandler);
        }

        public async Task<Result<TarifaModel>> Handle(ObtenirTarifaClonarReq req, CancellationToken cancellationToken)
        {
            return await ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
        }      
        
        public async Task<Result<TarifaModel>> MainHandleAsync(ObtenirTarifaClonarReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
        {
            TarifaModel? model = null;

			// GetTarifaPerIdSpc supplies the filter expression, and Include loads Moneda in the
			// same query. FirstOrDefaultAsync yields null when no row matches the Id.
			var tarifa = await ctx.Set<Tarifa>()
                                  .Where(new GetTarifaPerIdSpc(req.Id).ToExpression())
                                  .Include(c => c.Moneda)
                                  .FirstOrDefaultAsync(cancellationToken);

            // When nothing matches, model stays null and is still handed to SuccedResponseAsync
            // rather than reported as a failure here.
            if (tarifa is not null)
            {
                model = _mapper.Map<TarifaModel>(tarifa);
                // Clearing the Id after mapping keeps every other mapped value but drops the
                // source tarifa's identity from the copy.
                model.Id = Guid.Empty;
                model.Marge = await GetMargeAsync(tarifa);
                model.Llistar = await GetFlagListAsync(tarifa);
            }

            return await SuccedResponseAsync(model);
        }

        private async Task<SNTypeWrapper> GetMargeAsync(Tarifa tarifa)
        {
            // Builds one wrapper per SNEnum value, with DisplayText looked up in the translations
            // by the value's Display Name, then keeps the one equal to CodiMarge. The ! only
            // silences the nullable warning, so null comes back when no value matches.
            return Enum.GetValues(typeof(SNEnum))
                       .OfType<SNEnum>()
                       .Select(t => new SNTypeWrapper()
                       {
                           Type = t,
                           DisplayText = _myTrad[t.GetAttribute<DisplayAttribute>().Name ?? string.Empty]
                       })
                       .Where(c => c.Type == tarifa.CodiMarge)
                       .FirstOrDefault()!;
        }

        private async Task<SNTypeWrapper> GetFlagListAsync(Tarifa tarifa)
        {
            // Same lookup as GetMargeAsync, but matched against CodiLlistar.
            return Enum.GetValues(typeof(SNEnum))
                      .OfType<SNEnum>()
                      .Select(t => new SNTypeWrapper()
                      {
                          Type = t,
                          DisplayText = _myTrad[t.GetAttribute<DisplayAttribute>().Name ?? string.Empty]
                      })
                      .Where(c => c.Type == tarifa.CodiLlistar)
                      .FirstOrDefault()!;
        }

        public override string GetTranslation(int dbResult)
        {
             // DbResultsMap turns the numeric database result into a message key, which is then
             // localized through the Tarifes translations.
             return _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
        }

        public override void LogError(Exception ex, string message)
        {
			_logger.LogError(ex, message);
        }
    }
}
