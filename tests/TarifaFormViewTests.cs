/*
 * Renders the tariff form on the seeded database and checks how the route id and the clone query
 * choose create, update or clone. It also checks what each action stores, deletion, the validation
 * flyout, closing with unsaved changes and the groups toggle. Each test has its own PluginContext,
 * so codes and counts start from the seed's two tariffs of company 1.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Common.Enums;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Pages;

namespace Tests;

public class TarifaFormViewTests : IDisposable
{
    private readonly PluginContext _plugin = new();

    public void Dispose() => _plugin.Dispose();

    private NavigationManager Navigation => _plugin.Services.GetRequiredService<NavigationManager>();

    /// <summary>
    /// A fresh no-tracking read of company 1's tariff with that code, so asserts see what was
    /// stored.
    /// </summary>
    private Tarifa Seeded(int codiTarifa)
    {
        using var db = _plugin.Db();
        return db.Tarifes.AsNoTracking().Single(t => t.CodiEmpresa == 1 && t.CodiTarifa == codiTarifa);
    }

    /// <summary>
    /// With no code, the id is Guid.Empty and the route's id segment is left empty, which opens the
    /// form for creation. The URI is set before rendering because the view reads the clone query
    /// from NavigationManager. The name box is awaited before the form is used.
    /// </summary>
    private IRenderedComponent<TarifaFormView> Open(string query = "", int? codiTarifa = null)
    {
        var id = codiTarifa is null ? Guid.Empty : Seeded(codiTarifa.Value).Id;
        Navigation.NavigateTo($"/tarifa_form/{(id == Guid.Empty ? "" : id)}{query}");
        var cut = _plugin.Render<TarifaFormView>(p => p.Add(v => v.Id, id));
        cut.WaitForElement("input[name=nomtarifa_textbox]");
        return cut;
    }

    /// <summary>
    /// Opens the combo's list with the button next to its input, then clicks the option whose whole
    /// text equals option; Single throws if none or several match.
    /// </summary>
    private static void Choose(IRenderedComponent<TarifaFormView> cut, string combo, string option)
    {
        cut.Find($"input[name={combo}] + button").Click();
        cut.FindAll("li[role=option]").Single(li => li.TextContent == option).Click();
    }

    /// <summary>
    /// Guid.Empty means create, and any other id means update unless clone parses as true. The ids
    /// need not be stored, since only FormAction is read, and only on the base view.
    /// </summary>
    [Theory]
    [InlineData(false, "", FormAction.Create)]
    [InlineData(true, "", FormAction.Update)]
    [InlineData(true, "?clone=true", FormAction.Clone)]
    [InlineData(true, "?clone=false", FormAction.Update)]
    public void The_route_id_and_clone_parameter_choose_the_action(bool withId, string query, FormAction expected)
    {
        var id = withId ? Guid.NewGuid() : Guid.Empty;
        Navigation.NavigateTo($"/tarifa_form/{(withId ? id : "")}{query}");
        var view = _plugin.Render<TarifaFormViewBase>(p => p.Add(v => v.Id, id));
        Assert.Equal(expected, view.Instance.FormAction);
    }

    [Fact]
    public void An_unreadable_clone_value_fails()
    {
        Navigation.NavigateTo($"/tarifa_form/{Guid.NewGuid()}?clone=si");
        // The text si is not a boolean, so parsing the clone value throws during render.
        Assert.Throws<FormatException>(() => _plugin.Render<TarifaFormViewBase>(p => p.Add(v => v.Id, Guid.NewGuid())));
    }

    [Fact]
    public void Create_stores_a_tariff_with_the_next_code_and_goes_on_in_update()
    {
        var cut = Open();
        cut.Find("input[name=nomtarifa_textbox]").Change("Tarifa nova");
        Choose(cut, "moneda_combobox", "USD Dòlar EUA");
        cut.Find("input[name=percentmarge_spinedit]").Change("12.5");
        Choose(cut, "llistar_combobox", "Si");
        cut.Find("form").Submit();

        // The seed holds codes 1 and 2, so the new tariff gets 3, shown padded to four digits. The
        // Articles tab appearing shows that the form went on as an update.
        cut.WaitForAssertion(() => Assert.Equal("0003", cut.Find("input[name=codi_spinedit]").GetAttribute("value")));
        var stored = Seeded(3);
        Assert.Equal(("Tarifa nova", "USD", 12.5m, SNEnum.Si), (stored.NomTarifa, stored.CodiMoneda, stored.PercentMarge, stored.CodiLlistar));
        Assert.Contains("Articles", cut.FindAll("[role=tab]").Select(t => t.TextContent));
        Assert.Contains("Registre guardat correctament", cut.Markup);
    }

    [Fact]
    public void Update_shows_the_stored_values_and_stores_the_changes()
    {
        var cut = Open(codiTarifa: 1);
        Assert.Equal("Tarifa general", cut.Find("input[name=nomtarifa_textbox]").GetAttribute("value"));
        Assert.Equal("EUR Euro", cut.Find("input[name=moneda_combobox]").GetAttribute("value"));
        // The currency cannot be changed when updating, because its combo's button is disabled.
        Assert.True(cut.Find("input[name=moneda_combobox] + button").HasAttribute("disabled"));

        cut.Find("input[name=nomtarifa_textbox]").Change("Tarifa general 2");
        cut.Find("input[name=percentdte1_spinedit]").Change("5");
        cut.Find("form").Submit();

        cut.WaitForAssertion(() => Assert.Equal(("Tarifa general 2", 5m), (Seeded(1).NomTarifa, Seeded(1).PercentDescompte1)));
    }

    [Fact]
    public void Clone_stores_a_copy_with_a_new_code_and_leaves_the_source()
    {
        // Cloning tariff 2 shows no Articles tab before saving. Submitting it unchanged stores
        // code 3 with a new id and the source's values.
        var cut = Open("?clone=true", 2);
        Assert.DoesNotContain("Articles", cut.FindAll("[role=tab]").Select(t => t.TextContent));
        cut.Find("form").Submit();

        cut.WaitForAssertion(() => Assert.Equal("0003", cut.Find("input[name=codi_spinedit]").GetAttribute("value")));
        var (source, copy) = (Seeded(2), Seeded(3));
        Assert.NotEqual(source.Id, copy.Id);
        Assert.Equal((source.NomTarifa, source.CodiMoneda, source.PercentMarge), (copy.NomTarifa, copy.CodiMoneda, copy.PercentMarge));
    }

    [Fact]
    public void Eliminar_asks_and_on_si_deletes_the_tariff_with_its_lines_and_leaves()
    {
        var cut = Open(codiTarifa: 1);
        cut.Find("button[name=Eliminar]").Click();
        // The secondary button dismisses the question without deleting.
        cut.Find("button[name=popup-secondary]").Click();
        Assert.Empty(cut.FindAll(".dxbl-popup"));

        cut.Find("button[name=Eliminar]").Click();
        cut.Find("button[name=popup-primary]").Click();

        // After deleting, the view navigates to the root, here bUnit's base address; only tariff 2
        // and its lines remain.
        cut.WaitForAssertion(() => Assert.Equal("http://localhost/", Navigation.Uri));
        using var db = _plugin.Db();
        Assert.Equal([2], db.Tarifes.Select(t => t.CodiTarifa));
        Assert.All(db.TarifaArticles, line => Assert.Equal(2, line.CodiTarifa));
    }

    [Fact]
    public void An_invalid_model_stores_nothing_and_lists_its_errors_in_the_flyout()
    {
        var cut = Open();
        // No Errors button exists before the first submit. Submitting the empty form lists both
        // required fields. A 31-character name then adds the 30-character limit on its own change,
        // with no submit.
        Assert.Empty(cut.FindAll("button[name=Errors]"));
        cut.Find("form").Submit();

        Assert.Contains("Nom tarifa és un camp obligatori!", cut.Find(".validation-flyout").TextContent);
        Assert.Contains("Moneda és un camp obligatori!", cut.Find(".validation-flyout").TextContent);
        cut.Find("input[name=nomtarifa_textbox]").Change(new string('x', 31));
        Assert.Contains("Màxim 30 caràcters", cut.Find(".validation-flyout").TextContent);

        // The Errors button hides the flyout, and the count of two shows nothing was stored.
        cut.Find("button[name=Errors]").Click();
        Assert.Empty(cut.FindAll(".validation-flyout"));
        using var db = _plugin.Db();
        Assert.Equal(2, db.Tarifes.Count());
    }

    [Fact]
    public void Tancar_with_changes_asks_first_and_without_changes_leaves_at_once()
    {
        var cut = Open(codiTarifa: 1);
        cut.Find("input[name=percentdte2_spinedit]").Change("7");
        cut.Find("button[name=Tancar]").Click();
        // A change makes Tancar ask first; the secondary answer keeps both the edit and the page.
        Assert.Contains("Hi han canvis sense guardar", cut.Find(".dxbl-popup").TextContent);
        cut.Find("button[name=popup-secondary]").Click();
        Assert.Equal("7", cut.Find("input[name=percentdte2_spinedit]").GetAttribute("value"));
        Assert.NotEqual("http://localhost/", Navigation.Uri);

        cut.Find("button[name=Tancar]").Click();
        // The primary answer leaves without storing, so the second discount keeps its seeded 0.
        cut.Find("button[name=popup-primary]").Click();
        Assert.Equal("http://localhost/", Navigation.Uri);
        Assert.Equal(0m, Seeded(1).PercentDescompte2);

        // A freshly opened form with no change leaves at once, with no question.
        Open(codiTarifa: 1).Find("button[name=Tancar]").Click();
        Assert.Equal("http://localhost/", Navigation.Uri);
    }

    [Fact]
    public void The_groups_toggle_hides_and_shows_the_general_header()
    {
        var cut = Open(codiTarifa: 1);
        // Each click flips whether the General group header, rendered in an em, is shown.
        cut.Find("button[name='Activar/Desactivar Groups']").Click();
        Assert.DoesNotContain("General", cut.FindAll("em").Select(e => e.TextContent));
        cut.Find("button[name='Activar/Desactivar Groups']").Click();
        Assert.Contains("General", cut.FindAll("em").Select(e => e.TextContent));
    }
}
