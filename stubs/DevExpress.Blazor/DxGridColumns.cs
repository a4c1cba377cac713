// Stand-in for DevExpress.Blazor's grid columns (commercial, not served): each column joins the
// DxGrid around it and renders nothing itself; the grid draws the cells.
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

public abstract class DxGridColumn : DxComponentBase, IDisposable
{
    [CascadingParameter] public DxGrid Grid { get; set; } = default!;
    [Parameter] public string? Caption { get; set; }

    protected override void OnInitialized() => Grid.AddColumn(this);

    public void Dispose() => Grid.RemoveColumn(this);
}

public class DxGridCommandColumn : DxGridColumn
{
    [Parameter] public bool NewButtonVisible { get; set; }
    [Parameter] public RenderFragment<GridCommandColumnCellDisplayTemplateContext>? CellDisplayTemplate { get; set; }
}

public class DxGridDataColumn : DxGridColumn
{
    [Parameter] public string FieldName { get; set; } = string.Empty;
    [Parameter] public int SortIndex { get; set; } = -1;
    [Parameter] public GridColumnSortOrder SortOrder { get; set; }
}

/// <summary>A column of a DxComboBox's drop-down list.</summary>
public class DxListEditorColumn : DxComponentBase, IDisposable
{
    [CascadingParameter] public IListEditorColumns Editor { get; set; } = default!;
    [Parameter] public string FieldName { get; set; } = string.Empty;
    [Parameter] public string? Caption { get; set; }

    protected override void OnInitialized() => Editor.AddColumn(this);

    public void Dispose() => Editor.RemoveColumn(this);
}

public interface IListEditorColumns
{
    void AddColumn(DxListEditorColumn column);
    void RemoveColumn(DxListEditorColumn column);
}
