/*
 * Hosts the price-list plug-in in a Blazor Server app for trying it out. It registers a SQLite
 * context factory and signs every request in as the configured user. It creates and seeds the
 * database on the first run, then maps the app's components together with the plug-in's.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using Example;
using Example.Components;
using Microsoft.AspNetCore.Authentication;
using Microsoft.EntityFrameworkCore;
using MyApp.Domain;
using MyApp.Tarifes.StdFormPlugin;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddLocalization();
builder.Services.AddAuthentication(StandInAuthenticationHandler.SchemeName)
       .AddScheme<AuthenticationSchemeOptions, StandInAuthenticationHandler>(StandInAuthenticationHandler.SchemeName, null);
builder.Services.AddAuthorization();
builder.Services.AddCascadingAuthenticationState();
// A factory rather than a scoped context, so each handler can create its own short-lived context.
builder.Services.AddDbContextFactory<MyAppDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Tarifes")));
builder.Services.AddScoped<IDbCtxWrapperFactory, DbCtxWrapperFactory<MyAppDbContext>>();
builder.Services.AddTarifesStdFormPlugin();

var app = builder.Build();

// The seed runs only when EnsureCreatedAsync reports it has just created the database, so restarts
// do not insert the rows twice.
await using (var ctx = await app.Services.GetRequiredService<IDbContextFactory<MyAppDbContext>>().CreateDbContextAsync())
{
    if (await ctx.Database.EnsureCreatedAsync())
        await ExampleData.SeedAsync(ctx, app.Configuration.GetValue<int>("User:CodiEmpresa"));
}

app.UseAuthentication();
app.UseAuthorization();
app.UseAntiforgery();
app.MapStaticAssets();
// AddAdditionalAssemblies makes the plug-in assembly's routable pages reachable.
app.MapRazorComponents<App>()
   .AddInteractiveServerRenderMode()
   .AddAdditionalAssemblies(typeof(TarifesStdFormPlugin).Assembly);

app.Run();
