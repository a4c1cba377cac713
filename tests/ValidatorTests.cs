/*
 * Checks the request validators by resolving each IValidator<T> from the plugin's services and
 * comparing the ordered error messages with the expected Catalan texts. Most tests start from a
 * valid request and change one field in a `with` copy, so only the rule for that field should
 * fail.
 */
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;

namespace Tests;

public class ValidatorTests
{
    private readonly PluginContext _plugin = new();

    /// <summary>
    /// Keeps only the messages, in the order the validator reports them, so list assertions also
    /// check that order.
    /// </summary>
    private List<string> Errors<T>(T request) =>
        _plugin.Services.GetRequiredService<IValidator<T>>().Validate(request).Errors.Select(e => e.ErrorMessage).ToList();

    [Fact]
    public void AltaTarifaReq_needs_company_name_of_30_characters_at_most_and_currency()
    {
        var valid = new AltaTarifaReq { CodiEmpresa = 1, NomTarifa = "Tarifa", CodiMoneda = "EUR" };
        Assert.Empty(Errors(valid));
        Assert.Equal(["Empresa és un camp obligatori!"], Errors(valid with { CodiEmpresa = 0 }));
        // A name of only spaces counts as missing, not as a valid name.
        Assert.Equal(["Nom tarifa és un camp obligatori!"], Errors(valid with { NomTarifa = "   " }));
        Assert.Equal(["Màxim 30 caràcters"], Errors(valid with { NomTarifa = new string('x', 31) }));
        // With 31 characters failing and 30 passing, the 30-character limit includes 30 itself.
        Assert.Empty(Errors(valid with { NomTarifa = new string('x', 30) }));
        Assert.Equal(["Moneda és un camp obligatori!"], Errors(valid with { CodiMoneda = "" }));
    }

    [Fact]
    public void ModificarTarifaReq_needs_keys_and_name_but_no_currency()
    {
        // An empty currency still passes, so modifying a rate does not require one.
        var valid = new ModificarTarifaReq { CodiEmpresa = 1, CodiTarifa = 1, NomTarifa = "Tarifa", CodiMoneda = "" };
        Assert.Empty(Errors(valid));
        Assert.Equal(["Tarifa és un camp obligatori!"], Errors(valid with { CodiTarifa = 0 }));
        Assert.Equal(["Màxim 30 caràcters"], Errors(valid with { NomTarifa = new string('x', 31) }));
    }

    [Fact]
    public void EliminarTarifaReq_needs_both_keys()
    {
        // A default request has both keys at zero and gets both errors, company first.
        Assert.Equal(["Empresa és un camp obligatori!", "Tarifa és un camp obligatori!"], Errors(new EliminarTarifaReq()));
        Assert.Empty(Errors(new EliminarTarifaReq { CodiEmpresa = 1, CodiTarifa = 2 }));
    }

    [Fact]
    public void TarifaModel_needs_name_and_currency_but_no_keys()
    {
        Assert.Equal(["Nom tarifa és un camp obligatori!", "Moneda és un camp obligatori!"], Errors(new TarifaModel()));
        Assert.Empty(Errors(new TarifaModel { NomTarifa = "Tarifa", CodiMoneda = "EUR" }));
    }

    [Fact]
    public void ModificarTarifaArticleReq_rejects_each_negative_amount_and_allows_zero()
    {
        // Default amounts are zero, and zero passes.
        Assert.Empty(Errors(new ModificarTarifaArticleReq()));
        var negative = new ModificarTarifaArticleReq
        {
            Preu = -1, PercentMarge = -1, DescompteUnit = -1, PercentDescompte1 = -1, PercentDescompte2 = -1, PercentComisio = -1
        };
        // Each of the six negative fields gives one message, six in all.
        Assert.Equal(Enumerable.Repeat("Valor inferior a 0!", 6), Errors(negative));
    }
}
