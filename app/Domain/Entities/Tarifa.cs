/*
 * A price list's stored defaults for its lines: margin, rounding decimals, discounts, commission
 * and the two yes/no flags.
 */
using MyApp.Common.Enums;

namespace MyApp.Domain.Entities;

/// <summary>A price list of a company, unique by CodiEmpresa and CodiTarifa.</summary>
public class Tarifa
{
    public Guid Id { get; set; }
    public int CodiEmpresa { get; set; }
    /// <summary>
    /// The create handler assigns this as the company's highest code plus one.
    /// </summary>
    public int CodiTarifa { get; set; }
    public string NomTarifa { get; set; } = string.Empty;
    public string CodiMoneda { get; set; } = string.Empty;
    public decimal PercentMarge { get; set; }
    public int DecimalsArrodoniment { get; set; }
    public decimal DescompteUnit { get; set; }
    public decimal PercentDescompte1 { get; set; }
    public decimal PercentDescompte2 { get; set; }
    public decimal PercentComisio { get; set; }
    public SNEnum CodiMarge { get; set; }
    public SNEnum CodiLlistar { get; set; }
    /// <summary>
    /// Linked through CodiMoneda, which MyAppDbContext maps as the foreign key to Moneda's code.
    /// </summary>
    public Moneda? Moneda { get; set; }
}
