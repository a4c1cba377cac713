namespace MyApp.Common.Enums;

/// <summary>
/// A flag with its translated label, as a combo lists it. A record, so a wrapper built from a stored
/// flag equals the item of the combo's data source.
/// </summary>
public record SNTypeWrapper
{
    public SNEnum Type { get; init; }
    public string DisplayText { get; init; } = string.Empty;
}
