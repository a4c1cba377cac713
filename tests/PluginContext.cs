/*
 * Builds the services the host would give the plug-in, on bUnit's context. It then creates the
 * schema and seeds the example rows before any test runs.
 */
using System.Security.Claims;
using Bunit;
using Dotnetsvcs.DbCtx.Abstractions;
using Example;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Domain;
using MyApp.Tarifes.StdFormPlugin;

namespace Tests;

/// <summary>
/// The plug-in as the host starts it, on one SQLite database in memory with the example's rows,
/// for a user of company 1 with the given role.
/// </summary>
public sealed class PluginContext : BunitContext
{
    /// <summary>
    /// An in-memory SQLite database lasts only while its connection is open. So this one connection
    /// is opened once and shared by every context the factory makes. Foreign Keys=True turns on
    /// SQLite's foreign key checks, which are off by default.
    /// </summary>
    private readonly SqliteConnection _connection = new("DataSource=:memory:;Foreign Keys=True");

    public PluginContext(string role = "Admin")
    {
        _connection.Open();
        Services.AddLocalization();
        Services.AddLogging();
        Services.AddDbContextFactory<MyAppDbContext>(options => options.UseSqlite(_connection));
        Services.AddScoped<IDbCtxWrapperFactory, DbCtxWrapperFactory<MyAppDbContext>>();
        Services.AddTarifesStdFormPlugin();
        var authorization = AddAuthorization();
        authorization.SetAuthorized("usuari");
        authorization.SetRoles(role);
        authorization.SetClaims(new Claim("CodiEmpresa", "1"));

        using var ctx = Db();
        ctx.Database.EnsureCreated();
        // Waited on synchronously because a constructor cannot await.
        ExampleData.SeedAsync(ctx, 1).GetAwaiter().GetResult();
    }

    public MyAppDbContext Db() => Services.GetRequiredService<IDbContextFactory<MyAppDbContext>>().CreateDbContext();

    public Task<TResponse> Send<TResponse>(MediatR.IRequest<TResponse> request) =>
        Services.GetRequiredService<MediatR.IMediator>().Send(request);

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Closing the connection after the base dispose drops the in-memory database.
        _connection.Dispose();
    }
}
