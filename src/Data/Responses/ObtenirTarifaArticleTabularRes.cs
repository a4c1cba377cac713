/*
 * One row of a price list's articles grid: the three codes that identify the line, the article
 * description, cost, price, discounts and percentages, and two yes/no flags.
 */
using MyApp.Common.Enums;

namespace MyApp.Tarifes.StdFormPlugin.Data.Responses;

/// <summary>A row of a price list's articles grid, filled by TarifaArticleTabularProj.</summary>
public class ObtenirTarifaArticleTabularRes
{
    /// <summary>
    /// Together with CodiTarifa and CodiArticle, this matches the KeyFieldNames the grid uses to
    /// key its rows.
    /// </summary>
    public int CodiEmpresa { get; set; }
    public int CodiTarifa { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
    public string Descripcio { get; set; } = string.Empty;
    public decimal UltimPreuCost { get; set; }
    public decimal Preu { get; set; }
    public decimal PercentMarge { get; set; }
    public decimal DescompteUnit { get; set; }
    public decimal PercentDescompte1 { get; set; }
    public decimal PercentDescompte2 { get; set; }
    public decimal PercentComisio { get; set; }
    public SNEnum CodiMarge { get; set; }
    public SNEnum CodiLlistar { get; set; }
}
