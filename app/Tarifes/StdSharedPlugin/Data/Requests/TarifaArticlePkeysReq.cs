namespace MyApp.Tarifes.StdSharedPlugin.Data.Requests;

/// <summary>The keys of an article's line in a price list.</summary>
public record TarifaArticlePkeysReq
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
    public string CodiArticle { get; init; } = string.Empty;
}
