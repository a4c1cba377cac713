/*
 * Drives the tariff form's Articles tab, its line popup and the per-article tab through bUnit on
 * PluginContext's seed. It reads the grid as rows of cell texts and checks stored lines through
 * fresh contexts. Each test gets its own PluginContext and database.
 */
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Common.Enums;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Components;
using MyApp.Tarifes.StdFormPlugin.Pages;

namespace Tests;

/// <summary>The Articles tab of the tariff form, the line popup, and the per-article tab.</summary>
public class TarifaArticlesTests : IDisposable
{
    private readonly PluginContext _plugin = new();

    public void Dispose() => _plugin.Dispose();

    /// <summary>
    /// Each body row of the grid becomes an array of its trimmed cell texts. Cell 0 holds no text
    /// in the rows checked here, so data starts at index 1.
    /// </summary>
    private static List<string[]> Rows(IRenderedComponent<IComponent> cut) =>
        cut.FindAll("table.dx-grid tbody tr").Select(tr => tr.Children.Select(td => td.TextContent.Trim()).ToArray()).ToList();

    /// <summary>
    /// Reads with a new context and no tracking, so the test sees what was stored, not an entity a
    /// form still holds.
    /// </summary>
    private TarifaArticle Line(int codiTarifa, string codiArticle)
    {
        using var db = _plugin.Db();
        return db.TarifaArticles.AsNoTracking().Single(l => l.CodiTarifa == codiTarifa && l.CodiArticle == codiArticle);
    }

    /// <summary>
    /// The URI is set before rendering because the view reads its route from NavigationManager. The
    /// tab is clicked and the first row awaited because the lines load asynchronously. The cast
    /// through object lets Rows and EditRow serve both this view and the per-article fragment.
    /// </summary>
    private IRenderedComponent<IComponent> OpenArticlesTab()
    {
        using var db = _plugin.Db();
        var id = db.Tarifes.Single(t => t.CodiTarifa == 1).Id;
        _plugin.Services.GetRequiredService<NavigationManager>().NavigateTo($"/tarifa_form/{id}");
        var cut = _plugin.Render<TarifaFormView>(p => p.Add(v => v.Id, id));
        cut.WaitForElement("#tarifa-articles-tab").Click();
        cut.WaitForElement("table.dx-grid tbody tr");
        return (IRenderedComponent<IComponent>)(object)cut;
    }

    private static IElement EditRow(IRenderedComponent<IComponent> cut, string key)
    {
        // Single throws unless exactly one row contains key, so the key must be unique among the
        // rows.
        cut.FindAll("table.dx-grid tbody tr").Single(tr => tr.TextContent.Contains(key)).QuerySelector("button[name=tt-edit-model]")!.Click();
        return cut.WaitForElement(".dxbl-popup");
    }

    [Fact]
    public void The_articles_tab_lists_the_lines_by_article_with_its_name_and_last_cost()
    {
        var rows = Rows(OpenArticlesTab());

        // Rows come in article order. Cells 1 to 4 are code, name, last cost and price, and the
        // last two are A001's No and Si flags.
        Assert.Equal(["A001", "A002", "A003"], rows.Select(r => r[1]));
        Assert.Equal(["A001", "Cargol M6", "0.12", "0.18"], rows[0][1..5]);
        Assert.Equal(["No", "Si"], rows[0][10..]);
    }

    [Fact]
    public void The_pencil_edits_a_line_in_the_popup_and_the_grid_shows_the_stored_values()
    {
        var cut = OpenArticlesTab();
        var popup = EditRow(cut, "A002");
        Assert.Equal("A002", popup.QuerySelector("input[name=article_textedit]")!.GetAttribute("value"));

        cut.Find("input[name=preu_spinedit]").Change("0.11");
        cut.Find("input[name=pordte1_spinedit]").Change("3");
        cut.Find("input[name=marge_combobox] + button").Click();
        cut.FindAll(".dxbl-popup li[role=option]").Single(li => li.TextContent == "Si").Click();
        cut.Find("button[name=popup-save]").Click();

        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".dxbl-popup")));
        var line = Line(1, "A002");
        Assert.Equal((0.11m, 3m, SNEnum.Si), (line.Preu, line.PercentDescompte1, line.CodiMarge));
        // Cells 4, 7 and 10 are the price, the first discount and the margin flag; the discount is
        // shown with one decimal.
        Assert.Equal(["0.11", "3.0", "Si"], Rows(cut).Single(r => r[1] == "A002").Where((_, i) => i is 4 or 7 or 10));
    }

    [Fact]
    public void A_negative_price_is_not_stored_and_its_message_is_shown()
    {
        var cut = OpenArticlesTab();
        EditRow(cut, "A001");
        cut.Find("input[name=preu_spinedit]").Change("-1");
        cut.Find("button[name=popup-save]").Click();

        // Once the message shows, the popup must still be open and the stored price still the
        // seeded 0.18.
        cut.WaitForAssertion(() => Assert.Contains("Valor inferior a 0!", cut.Markup));
        Assert.Single(cut.FindAll(".dxbl-popup"));
        Assert.Equal(0.18m, Line(1, "A001").Preu);
    }

    [Fact]
    public void Closing_the_popup_with_changes_asks_first_and_si_closes_without_storing()
    {
        var cut = OpenArticlesTab();
        EditRow(cut, "A001");
        cut.Find("input[name=preu_spinedit]").Change("5");

        cut.Find("button[name=popup-close]").Click();
        // The confirmation's secondary button keeps the popup and the unsaved 5; its primary
        // button later closes the popup without storing.
        cut.Find("button[name=popup-secondary]").Click();
        Assert.Equal("5", cut.Find("input[name=preu_spinedit]").GetAttribute("value"));

        cut.Find(".dxbl-popup button[name=Tancar]").Click();
        cut.Find("button[name=popup-primary]").Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".dxbl-popup")));
        Assert.Equal(0.18m, Line(1, "A001").Preu);
    }

    [Fact]
    public void The_article_tab_lists_its_line_in_every_tariff_and_edits_it()
    {
        Guid idArticle;
        using (var db = _plugin.Db())
            idArticle = db.Articles.Single(a => a.CodiArticle == "A001").Id;
        var cut = (IRenderedComponent<IComponent>)(object)_plugin.Render<TarifaArticleGridTabFragmentForArticle>(p => p.Add(f => f.IdArticle, idArticle));
        cut.WaitForElement("table.dx-grid tbody tr");

        // Cells 0 to 4 are: empty, tariff code, name, currency and price. The USD export tariff
        // comes first here.
        Assert.Equal([["", "2", "Tarifa exportació", "USD", "0.22"], ["", "1", "Tarifa general", "EUR", "0.18"]],
                     Rows(cut).Select(r => r.Take(5).ToArray()));

        EditRow(cut, "Tarifa exportació");
        cut.Find("input[name=preu_spinedit]").Change("0.99");
        // Submitting the popup's form stores the line just as the save button does.
        cut.Find(".dxbl-popup form").Submit();

        cut.WaitForAssertion(() => Assert.Equal("0.99", Rows(cut)[0][4]));
        // Only tariff 2's line changed; the same article in tariff 1 keeps 0.18.
        Assert.Equal((0.99m, 0.18m), (Line(2, "A001").Preu, Line(1, "A001").Preu));
    }
}
