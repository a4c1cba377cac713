/*
 * Sends requests straight through MediatR, with no UI, on PluginContext's seeded SQLite database,
 * and checks results, messages and stored rows. xUnit builds a new instance for each test, so each
 * test gets its own PluginContext and a fresh database.
 */
using Microsoft.EntityFrameworkCore;
using MyApp.Common.Enums;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;

namespace Tests;

public class HandlerTests : IDisposable
{
    private readonly PluginContext _plugin = new();

    public void Dispose() => _plugin.Dispose();

    /// <summary>
    /// Company 1 by default; tests change single fields with record with-expressions.
    /// </summary>
    private AltaTarifaReq Alta(int codiEmpresa = 1) =>
        new() { CodiEmpresa = codiEmpresa, NomTarifa = "Tarifa nova", CodiMoneda = "EUR" };

    [Fact]
    public async Task Update_keeps_the_id_clone_clears_it_and_both_translate_the_flags()
    {
        Guid id;
        // The flags are stored and the context is closed before the requests are sent, so the
        // handlers read them from the database.
        await using (var db = _plugin.Db())
        {
            var tarifa = await db.Tarifes.SingleAsync(t => t.CodiTarifa == 1);
            (tarifa.CodiMarge, tarifa.CodiLlistar) = (SNEnum.Si, SNEnum.No);
            await db.SaveChangesAsync();
            id = tarifa.Id;
        }

        var update = (await _plugin.Send(new ObtenirTarifaModificarReq { Id = id })).Data!;
        var clone = (await _plugin.Send(new ObtenirTarifaClonarReq { Id = id })).Data!;

        Assert.Equal(id, update.Id);
        Assert.Equal(Guid.Empty, clone.Id);
        foreach (var model in new[] { update, clone })
        {
            Assert.Equal(new SNTypeWrapper { Type = SNEnum.Si, DisplayText = "Si" }, model.Marge);
            Assert.Equal(new SNTypeWrapper { Type = SNEnum.No, DisplayText = "No" }, model.Llistar);
            Assert.Equal(("Tarifa general", "EUR", "Euro"), (model.NomTarifa, model.CodiMoneda, model.Moneda!.NomMoneda));
        }
    }

    [Fact]
    public async Task An_unknown_id_is_a_success_with_no_model()
    {
        var result = await _plugin.Send(new ObtenirTarifaModificarReq { Id = Guid.NewGuid() });
        Assert.True(result.Succeeded);
        Assert.Null(result.Data);
    }

    [Fact]
    public async Task Alta_gives_the_next_free_code_of_the_company()
    {
        // The seed gives company 1 tariffs 1 and 2, so the first new one is 3. Company 2 has none
        // and starts at 1. The next one for company 1 is 4, because 3 is now stored.
        Assert.Equal(3, (await _plugin.Send(Alta())).Data!.CodiTarifa);
        Assert.Equal(1, (await _plugin.Send(Alta(codiEmpresa: 2))).Data!.CodiTarifa);
        Assert.Equal(4, (await _plugin.Send(Alta())).Data!.CodiTarifa);
    }

    [Fact]
    public async Task A_command_its_validator_rejects_is_a_failed_result_and_stores_nothing()
    {
        var result = await _plugin.Send(Alta() with { NomTarifa = "" });
        Assert.False(result.Succeeded);
        Assert.Equal(["Nom tarifa és un camp obligatori!"], result.Messages);
        await using var db = _plugin.Db();
        // Two is the seeded count, so the rejected command added no row.
        Assert.Equal(2, await db.Tarifes.CountAsync());
    }

    [Fact]
    public async Task A_database_error_is_a_failed_result_with_its_translated_message()
    {
        // No currency XXX exists and the connection enforces foreign keys, so the insert passes
        // the validator but fails in the database.
        var result = await _plugin.Send(Alta() with { CodiMoneda = "XXX" });
        Assert.False(result.Succeeded);
        Assert.Equal(["El registre està en ús!"], result.Messages);
        await using var db = _plugin.Db();
        Assert.Equal(2, await db.Tarifes.CountAsync());
    }

    [Fact]
    public async Task An_unknown_line_is_not_found_to_change_and_loads_no_model()
    {
        var change = await _plugin.Send(new ModificarTarifaArticleReq { CodiEmpresa = 1, CodiTarifa = 1, CodiArticle = "A999" });
        Assert.False(change.Succeeded);
        Assert.Equal(["El registre no existeix!"], change.Messages);
        var load = await _plugin.Send(new ObtenirTarifaArticleModificarReq { CodiEmpresa = 1, CodiTarifa = 1, CodiArticle = "A999" });
        // A missing line is a failure when changing it, but a success with null data when loading
        // it.
        Assert.Equal((true, null), (load.Succeeded, load.Data));
    }
}
