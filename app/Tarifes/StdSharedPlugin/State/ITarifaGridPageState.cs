namespace MyApp.Tarifes.StdSharedPlugin.State;

/// <summary>The state the price-list pages share within one user's circuit.</summary>
public interface ITarifaGridPageState
{
}

public class TarifaGridPageState : ITarifaGridPageState
{
}
