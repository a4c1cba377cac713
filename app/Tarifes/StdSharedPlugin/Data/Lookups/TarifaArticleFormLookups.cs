namespace MyApp.Tarifes.StdSharedPlugin.Data.Lookups;

/// <summary>Names, as a type argument, the keys the article-line form is opened with.</summary>
public record TarifaArticleFormKeyModel;

/// <summary>Names, as a type argument, the article-line form a grid opens in its popup.</summary>
public record TarifaArticleFormPopupModel;
