/*
 * Results of the price-list commands. Each carries the keys of the list, or list line, it acted
 * on, and the create result also carries the new Id.
 */
namespace MyApp.Tarifes.StdFormPlugin.Data.Responses;

/// <summary>The price list created, with the code it was given.</summary>
public record AltaTarifaRes
{
    public Guid Id { get; init; }
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
}

public record ModificarTarifaRes
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
}

public record EliminarTarifaRes
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
}

public record ModificarTarifaArticleRes
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
    public string CodiArticle { get; init; } = string.Empty;
}
