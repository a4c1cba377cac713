using MyApp.Tarifes.StdSharedPlugin.Data.Models;

namespace MyApp.Tarifes.StdFormPlugin.Data.Responses;

/// <summary>A row of an article's price-list tab.</summary>
public class ObtenirTarifaArticlesPerArticleFormTabTabularRes : TarifaArticleGridForTabModel
{
}
