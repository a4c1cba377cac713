/*
 * Loads one Tarifa by Id, together with its Moneda, and returns it as a TarifaModel that keeps its
 * original Id. Handle passes the request, ReadCommitted isolation and MainHandleDelegate to the
 * inherited ExecuteHandlerAsync. The constructor binds that delegate to MainHandleAsync, which
 * runs the query through the given context, maps the entity with AutoMapper and replaces the Marge
 * and Llistar fields with translated SNEnum wrappers. GetTranslation and LogError let the base
 * class localize database result codes and log exceptions through this handler's own services.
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
	public class ObtenirTarifaModificarReqHandler : SingleReqHandlerBase<ObtenirTarifaModificarReq, TarifaModel>,
                                                    IRequestHandler<ObtenirTarifaModificarReq, Result<TarifaModel>>
    {
        private ILogger<ObtenirTarifaModificarReqHandler> _logger;
        private IStringLocalizer<TarifesTranslation> _myTrad;
        private IMapper _mapper;
        public ObtenirTarifaModificarReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory,
                                                IStringLocalizer<TarifesTranslation> trad,
                                                ILogger<ObtenirTarifaModificarReqHandler> logger,
                                                IMapper mapper) : base(dbCtxWrapperFactory)
        {
			_logger = logger ?? throw new ArgumentNullException("Logger not injected!");
			_myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
            _mapper = mapper ?? throw new ArgumentNullException("Mapper not injected!");
            // ExecuteHandlerAsync receives this delegate from Handle, so it must be assigned here
            // before any request is handled.
            MainHandleDelegate = MainHandleAsync;
            MethodInvoker = nameof(ObtenirTarifaModificarReqHandler);
        }

        public async Task<Result<TarifaModel>> Handle(ObtenirTarifaModificarReq req, CancellationToken cancellationToken)
        {
            return await ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
        }      
        
        public async Task<Result<TarifaModel>> MainHandleAsync(ObtenirTarifaModificarReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
        {
            TarifaModel? model = null;

			// The Id filter comes from GetTarifaPerIdSpc as an expression. Moneda is loaded
			// eagerly, and a missing row gives null rather than an exception.
			var tarifa = await ctx.Set<Tarifa>()
                                  .Where(new GetTarifaPerIdSpc(req.Id).ToExpression())
                                  .Include(c => c.Moneda)
                                  .FirstOrDefaultAsync(cancellationToken);

            // When no tarifa matches, the null model still goes to SuccedResponseAsync.
            if (tarifa is not null)
            {
                model = _mapper.Map<TarifaModel>(tarifa);
                // Unlike the clone query, the mapped Id is left as is here. Only Marge and Llistar
                // are overwritten with wrappers that carry translated text.
                model.Marge = await GetMargeAsync(tarifa);
                model.Llistar = await GetFlagListAsync(tarifa);
            }

            return await SuccedResponseAsync(model);
        }

        private async Task<SNTypeWrapper> GetMargeAsync(Tarifa tarifa)
        {
            // Creates a wrapper for every SNEnum value, translating its Display Name, and returns
            // the one matching CodiMarge. If none matches, FirstOrDefault returns null; the ! does
            // not prevent this.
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
            // Identical to GetMargeAsync except that the match is against CodiLlistar.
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
             // The result code is first mapped to a message key by DbResultsMap, then that key is
             // localized.
             return _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
        }

        public override void LogError(Exception ex, string message)
        {
			_logger.LogError(ex, message);
        }
    }
}
