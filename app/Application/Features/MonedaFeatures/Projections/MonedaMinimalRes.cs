namespace MyApp.Application.Features.MonedaFeatures.Projections;

/// <summary>A currency as its combo lists it; a record, so equal codes and names are the same item.</summary>
public record MonedaMinimalRes
{
    public string CodiMoneda { get; init; } = string.Empty;
    public string NomMoneda { get; init; } = string.Empty;
}
