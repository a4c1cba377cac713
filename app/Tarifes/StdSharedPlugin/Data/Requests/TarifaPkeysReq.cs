namespace MyApp.Tarifes.StdSharedPlugin.Data.Requests;

/// <summary>The keys of a price list.</summary>
public record TarifaPkeysReq
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
}
