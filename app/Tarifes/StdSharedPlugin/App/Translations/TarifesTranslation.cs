namespace MyApp.Tarifes.StdSharedPlugin.App.Translations;

/// <summary>Names the price-list module's translations: IStringLocalizer&lt;TarifesTranslation&gt;.</summary>
public class TarifesTranslation
{
}
