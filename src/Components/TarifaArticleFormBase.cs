/*
 * The code behind the article-line popup form. The parent supplies the line's keys, the form
 * action and a closing callback, and OnInitializedAsync hands these to the injected controller.
 * RootModel is accepted but not passed on.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Common.Enums;
using MyApp.Tarifes.StdFormPlugin.Controllers;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Components;

public class TarifaArticleFormBase : ComponentBase
{
    /// <summary>The price list the line belongs to.</summary>
    [Parameter] public TarifaRootModel? RootModel { get; set; }
    /// <summary>
    /// default! only quiets nullability; the parent must set the keys, since the controller
    /// receives them on initialisation.
    /// </summary>
    [Parameter] public TarifaArticlePkeysReq TarifaArticlePkeys { get; set; } = default!;
    [Parameter] public FormAction PopupFormAction { get; set; }
    [Parameter] public EventCallback OnFormIsClosing { get; set; }
    [Inject] public TarifaArticleFormController Controller { get; set; } = default!;

    /// <summary>
    /// Runs once when the component is first initialised, so later changes to these parameters do
    /// not reach the controller.
    /// </summary>
    protected override Task OnInitializedAsync() => Controller.InitializeAsync(TarifaArticlePkeys, PopupFormAction, OnFormIsClosing);
}
