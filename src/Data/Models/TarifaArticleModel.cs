/*
 * Holds the values of one tarifa-article row as a bindable model: company, tarifa and article
 * codes, plus decimal Preu, margin, unit discount, two percentage discounts and commission. Every
 * property writes its field through the base class's SetField. The Marge and Llistar flags are
 * kept twice, as SNEnum codes and as SNTypeWrapper objects. Setting a wrapper also rewrites its
 * code, but setting a code leaves the wrapper untouched.
 */
using System;
using MyApp.Common.Enums;
using MyApp.Application.Infrastructure.Models;

namespace MyApp.Tarifes.StdFormPlugin.Data.Models;

public class TarifaArticleModel : BaseModel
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

    private string codiArticle = string.Empty;
    public string CodiArticle
    {
        get => codiArticle;
        set => SetField(ref codiArticle, value);
    }

    private decimal preu;
    public decimal Preu
    {
        get => preu;
        set => SetField(ref preu, value);
    }

    private decimal percentMarge;
    public decimal PercentMarge
    {
        get => percentMarge;
        set => SetField(ref percentMarge, value);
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

    /// <summary>
    /// Starts as No, the same value the Marge setter falls back to when it is given null.
    /// </summary>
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

    private SNTypeWrapper? _marge;
    public SNTypeWrapper? Marge
    {
        get => _marge;
        set
        {
            SetField(ref _marge, value);
            // Runs after the wrapper is stored and on every set, so CodiMarge tracks the wrapper's
            // Type. Assigning null sets _marge to null and CodiMarge to SNEnum.No.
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
            // Same one-way sync as Marge: Llistar drives CodiLlistar, never the reverse.
            CodiLlistar = value?.Type ?? SNEnum.No;
        }
    }
}
