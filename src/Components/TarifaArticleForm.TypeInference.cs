/*
 * Helpers that let TarifaArticleForm add AdsComboBox and AdsSpinEdit without writing their type
 * arguments. C# infers TData, TValue or T from the data, value, callback and expression passed in.
 * Each helper opens the component at the caller's sequence number, adds every parameter by name at
 * its own given number, and closes it. The numbered variants after the first of each kind take the
 * same arguments and forward to it.
 */
#pragma warning disable ASP0006 // The sequence numbers are the caller's, as in generated type inference code.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm;

/// <summary>
/// Opens the generic editors of TarifaArticleForm with their type arguments inferred, adding each
/// argument under its parameter name with the sequence numbers given.
/// </summary>
internal static class TypeInference
{
    /// <summary>
    /// TData is inferred from the data list and TValue from the value, its change callback and its
    /// expression; all three must agree on TValue.
    /// </summary>
    public static void CreateAdsComboBox_0<TData, TValue>(RenderTreeBuilder __builder, int seq,
        int __seq0, string __arg0, int __seq1, IEnumerable<TData> __arg1, int __seq2, string __arg2,
        int __seq3, EventCallback<bool> __arg3, int __seq4, TValue __arg4, int __seq5, EventCallback<TValue> __arg5,
        int __seq6, Expression<Func<TValue>> __arg6)
    {
        // The outer sequence number comes from the caller, so the render tree diff sees the same
        // positions on every render.
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, "name", __arg0);
        // The items the combo lists; TextFieldName names the property of each item shown as its
        // text.
        __builder.AddComponentParameter(__seq1, "Data", __arg1);
        __builder.AddComponentParameter(__seq2, "TextFieldName", __arg2);
        // Passed through for the form to react when the list opens or closes.
        __builder.AddComponentParameter(__seq3, "DropDownVisibleChanged", __arg3);
        // Value, ValueChanged and ValueExpression together form a two-way binding. The expression
        // tells form validation which field the editor edits.
        __builder.AddComponentParameter(__seq4, "Value", __arg4);
        __builder.AddComponentParameter(__seq5, "ValueChanged", __arg5);
        __builder.AddComponentParameter(__seq6, "ValueExpression", __arg6);
        __builder.CloseComponent();
    }

    /// <summary>
    /// A second call site of the same shape, forwarding every argument unchanged to the first
    /// helper.
    /// </summary>
    public static void CreateAdsComboBox_1<TData, TValue>(RenderTreeBuilder __builder, int seq,
        int __seq0, string __arg0, int __seq1, IEnumerable<TData> __arg1, int __seq2, string __arg2,
        int __seq3, EventCallback<bool> __arg3, int __seq4, TValue __arg4, int __seq5, EventCallback<TValue> __arg5,
        int __seq6, Expression<Func<TValue>> __arg6) =>
        CreateAdsComboBox_0(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6);

    /// <summary>
    /// T is inferred from the value, its callback and its expression, so one helper serves decimal
    /// and int fields alike.
    /// </summary>
    public static void CreateAdsSpinEdit_2<T>(RenderTreeBuilder __builder, int seq,
        int __seq0, string __arg0, int __seq1, string __arg1, int __seq2, T __arg2,
        int __seq3, EventCallback<T> __arg3, int __seq4, Expression<Func<T>> __arg4)
    {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "name", __arg0);
        // The display mask of the number, passed as a string.
        __builder.AddComponentParameter(__seq1, "Mask", __arg1);
        __builder.AddComponentParameter(__seq2, "Value", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
    }

    /// <summary>
    /// Forwards unchanged to CreateAdsSpinEdit_2, as do the following numbered variants, one per
    /// spin editor call site.
    /// </summary>
    public static void CreateAdsSpinEdit_3<T>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1,
        int __seq2, T __arg2, int __seq3, EventCallback<T> __arg3, int __seq4, Expression<Func<T>> __arg4) =>
        CreateAdsSpinEdit_2(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4);

    public static void CreateAdsSpinEdit_4<T>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1,
        int __seq2, T __arg2, int __seq3, EventCallback<T> __arg3, int __seq4, Expression<Func<T>> __arg4) =>
        CreateAdsSpinEdit_2(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4);

    public static void CreateAdsSpinEdit_5<T>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1,
        int __seq2, T __arg2, int __seq3, EventCallback<T> __arg3, int __seq4, Expression<Func<T>> __arg4) =>
        CreateAdsSpinEdit_2(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4);

    public static void CreateAdsSpinEdit_6<T>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1,
        int __seq2, T __arg2, int __seq3, EventCallback<T> __arg3, int __seq4, Expression<Func<T>> __arg4) =>
        CreateAdsSpinEdit_2(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4);

    public static void CreateAdsSpinEdit_7<T>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1,
        int __seq2, T __arg2, int __seq3, EventCallback<T> __arg3, int __seq4, Expression<Func<T>> __arg4) =>
        CreateAdsSpinEdit_2(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4);
}
