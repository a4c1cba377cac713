using System.Data;
using Dotnetsvcs.DbCtx.Abstractions;
using FluentValidation;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Infrastructure;

/// <summary>
/// A handler of this module: database messages are translated with the module's localizer, errors go
/// to the handler's logger, and a command is checked by its validator before it runs.
/// </summary>
public abstract class TarifesReqHandlerBase<TReq, TRes> : SingleReqHandlerBase<TReq, TRes>
{
    private readonly ILogger _logger;

    protected TarifesReqHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<TarifesTranslation> trad, ILogger logger)
        : base(dbCtxWrapperFactory)
    {
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        MyTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
    }

    protected IStringLocalizer<TarifesTranslation> MyTrad { get; }

    /// <summary>Runs the main delegate at read-committed isolation, once the validator accepts the request.</summary>
    protected async Task<Result<TRes>> ExecuteHandlerAsync(IValidator<TReq> validator, TReq req, CancellationToken cancellationToken)
    {
        var validation = await validator.ValidateAsync(req, cancellationToken);
        if (!validation.IsValid)
            return Result<TRes>.Fail(validation.Errors.Select(error => error.ErrorMessage).ToArray());
        return await ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public override string GetTranslation(int dbResult) => MyTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));

    public override void LogError(Exception ex, string message) => _logger.LogError(ex, message);
}
