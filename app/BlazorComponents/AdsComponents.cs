using DevExpress.Blazor;

namespace MyApp.BlazorComponents;

// The product's own editors and layout items: thin classes over the DevExpress components they customise.

public class AdsGrid : DxGrid
{
}

/// <summary>A grid whose rows are of type <typeparamref name="T"/>.</summary>
public class AdsGrid<T> : DxGrid
{
}

public class AdsFormLayoutItem : DxFormLayoutItem
{
}

public class AdsSpinEdit<T> : DxSpinEdit<T>
{
}

public class AdsTextBox : DxTextBox
{
}

public class AdsComboBox<TData, TValue> : DxComboBox<TData, TValue>
{
}
