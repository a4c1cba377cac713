// Replacement for the Dotnetsvcs.DbCtx packages (not served by any registry here), written from
// their callers: a database context wrapper that hands each call on to an EF Core DbContext made by
// IDbContextFactory<TContext>, with its transactions at a given isolation level.
using System.Data;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace Dotnetsvcs.DbCtx.Abstractions
{
    public interface IDbCtxWrapper : IAsyncDisposable
    {
        DbSet<TEntity> Set<TEntity>() where TEntity : class;
        Task<ITxWrapper> BeginTransactionAsync(IsolationLevel isolationLevel, CancellationToken cancellationToken = default);
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }

    public interface IDbCtxWrapperFactory
    {
        Task<IDbCtxWrapper> CreateAsync(CancellationToken cancellationToken = default);
    }

    public class DbCtxWrapperFactory<TContext>(IDbContextFactory<TContext> factory) : IDbCtxWrapperFactory
        where TContext : DbContext
    {
        public async Task<IDbCtxWrapper> CreateAsync(CancellationToken cancellationToken = default) =>
            new DbCtxWrapper(await factory.CreateDbContextAsync(cancellationToken));
    }

    public class DbCtxWrapper(DbContext context) : IDbCtxWrapper
    {
        public DbSet<TEntity> Set<TEntity>() where TEntity : class => context.Set<TEntity>();

        public async Task<ITxWrapper> BeginTransactionAsync(IsolationLevel isolationLevel, CancellationToken cancellationToken = default) =>
            new TxWrapper(await context.Database.BeginTransactionAsync(isolationLevel, cancellationToken));

        public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) => context.SaveChangesAsync(cancellationToken);

        public ValueTask DisposeAsync() => context.DisposeAsync();
    }
}

namespace Dotnetsvcs.DbCtx.Abstractions.Transactions
{
    public interface ITxWrapper : IAsyncDisposable
    {
        Task CommitAsync(CancellationToken cancellationToken = default);
        Task RollbackAsync(CancellationToken cancellationToken = default);
    }

    public class TxWrapper(IDbContextTransaction transaction) : ITxWrapper
    {
        public Task CommitAsync(CancellationToken cancellationToken = default) => transaction.CommitAsync(cancellationToken);

        public Task RollbackAsync(CancellationToken cancellationToken = default) => transaction.RollbackAsync(cancellationToken);

        public ValueTask DisposeAsync() => transaction.DisposeAsync();
    }
}
