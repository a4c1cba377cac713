/*
 * The code behind the grid of a price list's article lines, handing its root model to the
 * controller once.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Tarifes.StdFormPlugin.Controllers;
using MyApp.Tarifes.StdFormPlugin.Data.Models;

namespace MyApp.Tarifes.StdFormPlugin.Components;

public class TarifaArticleGridBase : ComponentBase
{
    [Parameter] public TarifaRootModel RootModel { get; set; } = default!;
    [Inject] public TarifaArticleGridController Controller { get; set; } = default!;

    protected override Task OnInitializedAsync() => Controller.InitializeAsync(RootModel);
}
