using DevExpress.Blazor;

namespace MyApp.BlazorComponents.DialogsWindows;

/// <summary>The question before a delete: its primary answer is styled as a danger.</summary>
public class AdsDeleteMessagePopup : AdsMessagePopup
{
    protected override ButtonRenderStyle PrimaryRenderStyle => ButtonRenderStyle.Danger;
}
