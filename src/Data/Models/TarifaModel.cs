/*
 * Holds a tarifa header's values as a bindable model written through the base class's SetField:
 * company and tarifa codes, NomTarifa, CodiMoneda, default margin, DecimalsArrodoniment, discounts
 * and commission. Three code properties have companion object properties: Moneda feeds CodiMoneda,
 * and Marge and Llistar feed CodiMarge and CodiLlistar. Each sync runs only from the object side.
 * A model filled with codes alone therefore has null Moneda, Marge and Llistar until a caller
 * assigns them.
 */
using System;
using MyApp.Common.Enums;
using MyApp.Application.Infrastructure.Models;
using MyApp.Application.Features.MonedaFeatures.Projections;

namespace MyApp.Tarifes.StdFormPlugin.Data.Models;

public class TarifaModel : BaseModel
{
    private Guid id;
    public Guid Id
    {
        get => id;
        set => SetField(ref id, value);
    }

    private int codiEmpresa;
    public int CodiEmpresa
    {
        get => codiEmpresa;
        set => SetField(ref codiEmpresa, value);
    }

    private int codiTarifa;
    public int CodiTarifa
    {
        get => codiTarifa;
        set => SetField(ref codiTarifa, value);
    }

    private string nomTarifa = string.Empty;
    public string NomTarifa
    {
        get => nomTarifa;
        set => SetField(ref nomTarifa, value);
    }

    /// <summary>
    /// Empty until set, and reset to empty whenever Moneda is assigned null.
    /// </summary>
    private string codiMoneda = string.Empty;
    public string CodiMoneda
    {
        get => codiMoneda;
        set => SetField(ref codiMoneda, value);
    }

    private decimal percentMarge;
    public decimal PercentMarge
    {
        get => percentMarge;
        set => SetField(ref percentMarge, value);
    }

    private int decimalsArrodoniment;
    public int DecimalsArrodoniment
    {
        get => decimalsArrodoniment;
        set => SetField(ref decimalsArrodoniment, value);
    }

    private decimal descompteUnit;
    public decimal DescompteUnit
    {
        get => descompteUnit;
        set => SetField(ref descompteUnit, value);
    }

    private decimal percentDescompte1;
    public decimal PercentDescompte1
    {
        get => percentDescompte1;
        set => SetField(ref percentDescompte1, value);
    }

    private decimal percentDescompte2;
    public decimal PercentDescompte2
    {
        get => percentDescompte2;
        set => SetField(ref percentDescompte2, value);
    }

    private decimal percentComisio;
    public decimal PercentComisio
    {
        get => percentComisio;
        set => SetField(ref percentComisio, value);
    }

    private SNEnum codiMarge = SNEnum.No;
    public SNEnum CodiMarge
    {
        get => codiMarge;
        set => SetField(ref codiMarge, value);
    }

    private SNEnum codiLlistar = SNEnum.No;
    public SNEnum CodiLlistar
    {
        get => codiLlistar;
        set => SetField(ref codiLlistar, value);
    }

    private MonedaMinimalRes? _moneda;
    public MonedaMinimalRes? Moneda
    {
        get => _moneda;
        set
        {
            SetField(ref _moneda, value);
            // Stores the object first, then copies its CodiMoneda. A null selection clears the
            // code to string.Empty rather than keeping the previous one.
            CodiMoneda = value?.CodiMoneda ?? string.Empty;
        }
    }

    private SNTypeWrapper? _marge;
    public SNTypeWrapper? Marge
    {
        get => _marge;
        set
        {
            SetField(ref _marge, value);
            // CodiMarge follows the wrapper's Type and falls back to SNEnum.No for null. Assigning
            // CodiMarge directly never updates Marge.
            CodiMarge = value?.Type ?? SNEnum.No;
        }
    }

    private SNTypeWrapper? _llistar;
    public SNTypeWrapper? Llistar
    {
        get => _llistar;
        set
        {
            SetField(ref _llistar, value);
            // Mirrors Marge for CodiLlistar: a null wrapper gives SNEnum.No.
            CodiLlistar = value?.Type ?? SNEnum.No;
        }
    }
}
