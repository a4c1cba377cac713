/*
 * A flat row for an article's price-list tab. It joins a TarifaArticle line's price terms with the
 * name and currency of the Tarifa it belongs to.
 */
using MyApp.Common.Enums;

namespace MyApp.Tarifes.StdSharedPlugin.Data.Models;

/// <summary>A row of an article's price-list tab: the article's line in one price list.</summary>
public class TarifaArticleGridForTabModel
{
    public int CodiEmpresa { get; set; }
    public int CodiTarifa { get; set; }
    /// <summary>
    /// Taken from the price list, not from the line, which has no name of its own.
    /// </summary>
    public string NomTarifa { get; set; } = string.Empty;
    /// <summary>
    /// Also from the price list; lines carry no currency.
    /// </summary>
    public string CodiMoneda { get; set; } = string.Empty;
    public string CodiArticle { get; set; } = string.Empty;
    public decimal Preu { get; set; }
    public decimal PercentMarge { get; set; }
    public decimal DescompteUnit { get; set; }
    public decimal PercentDescompte1 { get; set; }
    public decimal PercentDescompte2 { get; set; }
    public decimal PercentComisio { get; set; }
    public SNEnum CodiMarge { get; set; }
    public SNEnum CodiLlistar { get; set; }
}
