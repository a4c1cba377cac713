using Microsoft.AspNetCore.Components;
using MyApp.Tarifes.StdFormPlugin.Controllers;

namespace MyApp.Tarifes.StdFormPlugin.Components;

/// <summary>The price-list tab of an article's form: its parameter is the article's id.</summary>
public class TarifaArticleGridTabFragmentForArticleBase : ComponentBase
{
    [Parameter] public Guid IdArticle { get; set; }
    [Inject] public TarifaArticleGridTabFragmentForArticleController Controller { get; set; } = default!;

    protected override Task OnInitializedAsync() => Controller.InitializeAsync(IdArticle);
}
