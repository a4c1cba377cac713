using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Localization;
using MyApp.Common.Enums;
using MyApp.Common.Extensions;

namespace MyApp.Tarifes.StdFormPlugin.Infrastructure;

public static class SNTypeWrappers
{
    /// <summary>A wrapper per SNEnum value, labelled with the translation of its Display name.</summary>
    public static List<SNTypeWrapper> Translated(IStringLocalizer trad) =>
        Enum.GetValues<SNEnum>()
            .Select(t => new SNTypeWrapper { Type = t, DisplayText = trad[t.GetAttribute<DisplayAttribute>().Name ?? string.Empty] })
            .ToList();
}
