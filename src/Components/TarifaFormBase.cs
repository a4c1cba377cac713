/*
 * Hands the Id and FormAction component parameters to the injected TarifaFormController, which is
 * initialized once, when the component first initializes.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Common.Enums;
using MyApp.Tarifes.StdFormPlugin.Controllers;

namespace MyApp.Tarifes.StdFormPlugin.Components;

public class TarifaFormBase : ComponentBase
{
    [Parameter] public Guid Id { get; set; }
    [Parameter] public FormAction FormAction { get; set; }
    [Inject] public TarifaFormController Controller { get; set; } = default!;

    protected override Task OnInitializedAsync() => Controller.InitializeAsync(Id, FormAction);
}
