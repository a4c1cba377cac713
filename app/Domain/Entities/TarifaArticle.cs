/*
 * One article's price and terms within one price list, with flags and percentages mirroring those
 * of Tarifa.
 */
using MyApp.Common.Enums;

namespace MyApp.Domain.Entities;

/// <summary>An article's price terms in a price list, unique by company, list and article.</summary>
public class TarifaArticle
{
    public Guid Id { get; set; }
    public int CodiEmpresa { get; set; }
    public int CodiTarifa { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
    public decimal Preu { get; set; }
    public decimal PercentMarge { get; set; }
    public decimal DescompteUnit { get; set; }
    public decimal PercentDescompte1 { get; set; }
    public decimal PercentDescompte2 { get; set; }
    public decimal PercentComisio { get; set; }
    public SNEnum CodiMarge { get; set; }
    public SNEnum CodiLlistar { get; set; }
    /// <summary>
    /// Joined by CodiEmpresa and CodiArticle against Article's alternate key, not by Article.Id.
    /// </summary>
    public Article? Article { get; set; }
    /// <summary>
    /// Joined by CodiEmpresa and CodiTarifa against Tarifa's alternate key, so deleting the price
    /// list also deletes this line.
    /// </summary>
    public Tarifa? Tarifa { get; set; }
}
