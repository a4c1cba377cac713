/*
 * Fills an empty database with two currencies, three articles and two price lists. Each list gets
 * one line per article, and every line is saved in one batch.
 */
using MyApp.Common.Enums;
using MyApp.Domain;
using MyApp.Domain.Entities;

namespace Example;

/// <summary>The rows that other modules own, for a new database: currencies, articles and two price lists with their lines.</summary>
public static class ExampleData
{
    public static async Task SeedAsync(MyAppDbContext ctx, int codiEmpresa)
    {
        ctx.Monedes.AddRange(new Moneda { CodiMoneda = "EUR", NomMoneda = "Euro" },
                             new Moneda { CodiMoneda = "USD", NomMoneda = "Dòlar EUA" });
        // Each tuple is code, name and last cost price; the Id is generated and the company comes
        // from the caller.
        var articles = new[] { ("A001", "Cargol M6", 0.12m), ("A002", "Femella M6", 0.05m), ("A003", "Volandera M6", 0.02m) }
            .Select(a => new Article { Id = Guid.NewGuid(), CodiEmpresa = codiEmpresa, CodiArticle = a.Item1, NomArticle = a.Item2, UltimPreuCost = a.Item3 })
            .ToList();
        ctx.Articles.AddRange(articles);
        // Two lists: 1 in EUR with a 50% margin and 2 in USD with an 80% margin.
        foreach (var (codiTarifa, nomTarifa, codiMoneda, marge) in new[] { (1, "Tarifa general", "EUR", 50m), (2, "Tarifa exportació", "USD", 80m) })
        {
            ctx.Tarifes.Add(new Tarifa
            {
                Id = Guid.NewGuid(), CodiEmpresa = codiEmpresa, CodiTarifa = codiTarifa, NomTarifa = nomTarifa, CodiMoneda = codiMoneda,
                PercentMarge = marge, DecimalsArrodoniment = 2, CodiMarge = SNEnum.No, CodiLlistar = SNEnum.Si
            });
            // Each line's price is cost times (1 + margin/100), rounded to 2 places. For example,
            // A001 at 0.12 gives 0.18 in list 1 and 0.216, rounded to 0.22, in list 2.
            ctx.TarifaArticles.AddRange(articles.Select(a => new TarifaArticle
            {
                Id = Guid.NewGuid(), CodiEmpresa = codiEmpresa, CodiTarifa = codiTarifa, CodiArticle = a.CodiArticle,
                Preu = Math.Round(a.UltimPreuCost * (1 + marge / 100), 2), PercentMarge = marge, CodiMarge = SNEnum.No, CodiLlistar = SNEnum.Si
            }));
        }
        // A single save; EF orders the inserts so currencies, articles and lists exist before the
        // lines that reference them.
        await ctx.SaveChangesAsync();
    }
}
