// Stand-in for DevExpress.Blazor (commercial, not served by any registry here): the plain types,
// enums and event arguments that the plug-in and the Ads* components name, written from their callers.
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace DevExpress.Blazor;

public enum ButtonRenderStyle { Primary, Secondary, Success, Danger }
public enum ToolbarItemAlignment { Left, Right }
public enum ToolbarItemRenderStyleMode { Plain, Outline }
public enum CaptionPosition { Vertical }
public enum TabsRenderMode { OnDemand }
public enum Orientation { Vertical }
public enum GridColumnSortOrder { None, Ascending, Descending }

public interface IGrid { }

public interface IFormLayoutGroupInfo { }

public class ToolbarItemClickEventArgs : EventArgs { }

public class PopupClosingEventArgs : EventArgs
{
    public bool Cancel { get; set; }
}

public class GridCommandColumnCellDisplayTemplateContext(object dataItem)
{
    public object DataItem { get; } = dataItem;
}

/// <summary>Accepts the style-only parameters (Width, IconCssClass, RenderStyle, ...) and HTML attributes such as name and title.</summary>
public abstract class DxComponentBase : ComponentBase
{
    [Parameter] public string? CssClass { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object>? Attributes { get; set; }

    /// <summary>The text of the member named <paramref name="fieldName"/> of an item.</summary>
    protected static string FieldText(object? item, string fieldName) =>
        Convert.ToString(FieldValue(item, fieldName), CultureInfo.CurrentCulture) ?? string.Empty;

    protected static object? FieldValue(object? item, string fieldName) =>
        item?.GetType().GetProperty(fieldName)?.GetValue(item);
}

/// <summary>An editor bound to a model member: each change goes to its callback, then to the form's EditContext.</summary>
public abstract class DxEditorBase : DxComponentBase
{
    [CascadingParameter] public EditContext? EditContext { get; set; }
    [Parameter] public bool ReadOnly { get; set; }

    protected async Task ChangeAsync<TValue>(EventCallback<TValue> changed, Expression<Func<TValue>>? expression, TValue value)
    {
        await changed.InvokeAsync(value);
        if (expression != null)
            EditContext?.NotifyFieldChanged(FieldIdentifier.Create(expression));
    }
}
