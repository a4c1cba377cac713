using System.Data;
using System.Data.Common;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.Data.Sqlite;
using MyApp.Common.Wrapper;

namespace MyApp.Tarifes.StdFormPlugin.Infrastructure;

/// <summary>
/// Runs a request's main delegate in its own database context and transaction: commits when the
/// delegate succeeds and rolls back otherwise. A database error becomes a failed Result with the
/// translated message of its error number; any other exception is logged and becomes a failed Result.
/// </summary>
public abstract class SingleReqHandlerBase<TReq, TRes>
{
    private readonly IDbCtxWrapperFactory _dbCtxWrapperFactory;

    protected SingleReqHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
    {
        _dbCtxWrapperFactory = dbCtxWrapperFactory ?? throw new ArgumentNullException("DbCtxWrapperFactory not injected!");
    }

    protected Func<TReq, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TRes>>> MainHandleDelegate { get; set; } = default!;

    /// <summary>The handler's name, for the log.</summary>
    protected string MethodInvoker { get; set; } = string.Empty;

    protected async Task<Result<TRes>> ExecuteHandlerAsync(TReq req, IsolationLevel isolationLevel,
        Func<TReq, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TRes>>> mainHandle, CancellationToken cancellationToken)
    {
        await using var ctx = await _dbCtxWrapperFactory.CreateAsync(cancellationToken);
        await using var tx = await ctx.BeginTransactionAsync(isolationLevel, cancellationToken);
        try
        {
            var result = await mainHandle(req, ctx, tx, cancellationToken);
            if (result.Succeeded)
                await tx.CommitAsync(cancellationToken);
            else
                await tx.RollbackAsync(cancellationToken);
            return result;
        }
        catch (Exception ex)
        {
            await tx.RollbackAsync(CancellationToken.None);
            if ((ex as DbException ?? ex.InnerException as DbException) is { } dbException)
                return Result<TRes>.Fail(GetTranslation(dbException is SqliteException sqliteException
                    ? sqliteException.SqliteExtendedErrorCode
                    : dbException.ErrorCode));
            LogError(ex, $"{MethodInvoker}: {ex.Message}");
            return Result<TRes>.Fail(ex.Message);
        }
    }

    protected Task<Result<TRes>> SuccedResponseAsync(TRes? data) => Task.FromResult(Result<TRes>.Success(data));

    public abstract string GetTranslation(int dbResult);

    public abstract void LogError(Exception ex, string message);
}
