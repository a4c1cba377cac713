/*
 * Carries a TarifaPkeysReq as an init-only PkeysDto on a record.
 */
using System.Diagnostics.CodeAnalysis;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Data.Models;

/// <summary>
/// Silences analyzer rule MA0048 for this record.
/// </summary>
[SuppressMessage("Design", "MA0048:El nom del fitxer ha de coincidir amb el nom del tipus")]
public record TarifaRootModel
{
    public TarifaPkeysReq PkeysDto { get; init; }
}
