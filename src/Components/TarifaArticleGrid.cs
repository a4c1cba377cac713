/*
 * Renders a DevExpress loading panel around a vertical stack that holds an AdsGrid of rows and,
 * when requested, a TarifaArticleForm popup. Everything shown is pulled from Controller on each
 * render, so the controller is the single shared state: it supplies rows, key fields, captions,
 * the loading flag and the popup settings. It also receives the edit clicks, the grid reference
 * and the popup-closing notice. Controller is cast to IBaseGridController,
 * IModificarGridController and IShowPopupFormController, so it must implement all three or
 * rendering throws InvalidCastException.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Forms;
using MyApp.BlazorServer.Abstractions.ViewControllers;

namespace MyApp.Tarifes.StdFormPlugin.Components
{
    public class TarifaArticleGrid : TarifaArticleGridBase
    {
        /// <summary>
        /// Each builder call adds one frame with a fixed sequence number; Blazor's diff matches
        /// frames across renders by these numbers, so an existing number must keep pointing at the
        /// same position.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // With a null Controller nothing is rendered at all, not even the loading panel, so
            // the component stays empty until the base class has a controller.
            if (Controller != null) {__builder.OpenComponent<DevExpress.Blazor.DxLoadingPanel>(0);
// Visible follows IsLoadingGrid at each render, so the panel only shows or hides when this
// component re-renders after the flag changes.
__builder.AddComponentParameter(1, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).IsLoadingGrid));
// Captions and tooltips pass a literal key through BuscarTrad, so the displayed text is whatever
// that lookup returns for the key.
__builder.AddComponentParameter(2, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Carregant...")));
__builder.AddComponentParameter(3, "CssClass", "w-100 h-75");
// The panel's ChildContent wraps the whole stack, so the grid and the popup sit under the same
// loading overlay.
__builder.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
__builder2.OpenComponent<DevExpress.Blazor.DxStackLayout>(5);
__builder2.AddComponentParameter(6, "CssClass", "w-100");
__builder2.AddComponentParameter(7, "Orientation", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.Orientation>(DevExpress.Blazor.Orientation.Vertical));
__builder2.AddAttribute(8, "Items", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
__builder3.OpenComponent<MyApp.BlazorComponents.AdsGrid>(9);
// Data is passed as a plain object, so the controller decides the row type; the FieldName strings
// below must match properties on that type.
__builder3.AddComponentParameter(10, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).DataSource));
// KeyFieldNames tells the grid which fields identify a row, which keeps row identity stable when
// DataSource is replaced.
__builder3.AddComponentParameter(11, "KeyFieldNames", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<System.String>>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).KeyFieldNames));
__builder3.AddComponentParameter(12, "CssClass", "mt-1");
// Columns are shown in the order they are added in this fragment, with the command column first.
__builder3.AddAttribute(13, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenComponent<DevExpress.Blazor.DxGridCommandColumn>(14);
__builder4.AddComponentParameter(15, "Width", "120px");
// Hiding the New button leaves this column for per-row actions only.
__builder4.AddComponentParameter(16, "NewButtonVisible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
// The template runs once per visible row, and context.DataItem is that row's object from
// DataSource.
__builder4.AddAttribute(17, "CellDisplayTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.GridCommandColumnCellDisplayTemplateContext>)((context) => (__builder5) => {
// CanModificarRecord takes no row argument, so on a given render every row gets the edit button or
// none does.
if (((MyApp.BlazorServer.Abstractions.ViewControllers.IModificarGridController)(this.Controller)).CanModificarRecord()) {__builder5.OpenComponent<DevExpress.Blazor.DxButton>(18);
__builder5.AddComponentParameter(19, "name", "tt-edit-model");
// The callback uses this component as receiver, so after ModificarModelAsync completes the
// component re-renders and picks up controller changes such as ShowPopupForm.
__builder5.AddComponentParameter(20, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async __e => {
                await ((MyApp.BlazorServer.Abstractions.ViewControllers.IModificarGridController)Controller).ModificarModelAsync(context.DataItem);
            })));
// The tooltip text comes from the same BuscarTrad lookup as the column captions.
__builder5.AddComponentParameter(21, "title", ((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Editar"));
__builder5.AddComponentParameter(22, "RenderStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.ButtonRenderStyle>(DevExpress.Blazor.ButtonRenderStyle.Primary));
__builder5.AddComponentParameter(23, "IconCssClass", "fa-solid fa-pen ads-icon");
__builder5.CloseComponent();
}
}));
__builder4.CloseComponent();
// Whitespace markup between columns only keeps spacing in the output and has no effect on the
// grid.
__builder4.AddMarkupContent(24, "\r\n\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(25);
__builder4.AddComponentParameter(26, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Article")));
__builder4.AddComponentParameter(27, "FieldName", "CodiArticle");
__builder4.AddComponentParameter(28, "Width", "25%");
// SortIndex 0 with Ascending makes CodiArticle the first and only initial sort key, so rows start
// ordered by that field.
__builder4.AddComponentParameter(29, "SortIndex", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(0));
__builder4.AddComponentParameter(30, "SortOrder", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.GridColumnSortOrder>(DevExpress.Blazor.GridColumnSortOrder.Ascending));
__builder4.CloseComponent();
__builder4.AddMarkupContent(31, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(32);
__builder4.AddComponentParameter(33, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Descripció")));
__builder4.AddComponentParameter(34, "FieldName", "Descripcio");
// Descripcio asks for 100% while the other data columns ask for 25%, so the grid's layout has to
// reconcile widths that sum above 100%.
__builder4.AddComponentParameter(35, "Width", "100%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(36, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(37);
__builder4.AddComponentParameter(38, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Ult. preu cost")));
__builder4.AddComponentParameter(39, "FieldName", "UltimPreuCost");
__builder4.AddComponentParameter(40, "Width", "25%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(41, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(42);
__builder4.AddComponentParameter(43, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Preu")));
__builder4.AddComponentParameter(44, "FieldName", "Preu");
__builder4.AddComponentParameter(45, "Width", "25%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(46, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(47);
__builder4.AddComponentParameter(48, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("% marge")));
__builder4.AddComponentParameter(49, "FieldName", "PercentMarge");
__builder4.AddComponentParameter(50, "Width", "25%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(51, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(52);
__builder4.AddComponentParameter(53, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Dte. unit")));
__builder4.AddComponentParameter(54, "FieldName", "DescompteUnit");
__builder4.AddComponentParameter(55, "Width", "25%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(56, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(57);
__builder4.AddComponentParameter(58, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("% dte. 1")));
__builder4.AddComponentParameter(59, "FieldName", "PercentDescompte1");
__builder4.AddComponentParameter(60, "Width", "25%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(61, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(62);
__builder4.AddComponentParameter(63, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("% dte. 2")));
__builder4.AddComponentParameter(64, "FieldName", "PercentDescompte2");
__builder4.AddComponentParameter(65, "Width", "25%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(66, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(67);
__builder4.AddComponentParameter(68, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("% comis.")));
__builder4.AddComponentParameter(69, "FieldName", "PercentComisio");
__builder4.AddComponentParameter(70, "Width", "25%");
__builder4.CloseComponent();
__builder4.AddMarkupContent(71, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(72);
__builder4.AddComponentParameter(73, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Bloq. marge")));
__builder4.AddComponentParameter(74, "FieldName", "CodiMarge");
__builder4.AddComponentParameter(75, "Width", "25%");
// CodiMarge and CodiLlistar show no filter-row editor, so users cannot filter on these two columns
// from the filter row.
__builder4.AddComponentParameter(76, "FilterRowEditorVisible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
__builder4.CloseComponent();
__builder4.AddMarkupContent(77, "\r\n                        ");
__builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(78);
__builder4.AddComponentParameter(79, "Caption", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).BuscarTrad("Llistar")));
__builder4.AddComponentParameter(80, "FieldName", "CodiLlistar");
__builder4.AddComponentParameter(81, "Width", "25%");
__builder4.AddComponentParameter(82, "FilterRowEditorVisible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
__builder4.CloseComponent();
}));
// The reference is assigned when the grid is rendered, so GridRef is not available to the
// controller before the first render of this grid.
__builder3.AddComponentReferenceCapture(83, (__value) => {
((MyApp.BlazorServer.Abstractions.ViewControllers.IBaseGridController)(this.Controller)).GridRef = (DevExpress.Blazor.IGrid)__value;
});
// Closing the grid here makes the popup a sibling inside the same Items fragment rather than a
// child of the grid.
__builder3.CloseComponent();
// When ShowPopupForm is false, the form is removed from the tree, and any state it held is lost; a
// later true value creates a fresh instance.
if (((MyApp.BlazorServer.Abstractions.ViewControllers.IShowPopupFormController)(this.Controller)).ShowPopupForm) {__builder3.OpenComponent<TarifaArticleForm>(84);
// RootModel and TarifaArticlePkeys are read through Controller's declared type rather than an
// interface cast, so that type must expose them directly.
__builder3.AddComponentParameter(85, "RootModel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.Tarifes.StdFormPlugin.Data.Models.TarifaRootModel>(this.Controller.RootModel));
__builder3.AddComponentParameter(86, "TarifaArticlePkeys", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.Tarifes.StdSharedPlugin.Data.Requests.TarifaArticlePkeysReq>(this.Controller.TarifaArticlePkeys));
// PopupFormAction tells the form which FormAction it was opened for, such as the edit path
// triggered by the command column.
__builder3.AddComponentParameter(87, "PopupFormAction", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.Common.Enums.FormAction>(((MyApp.BlazorServer.Abstractions.ViewControllers.IShowPopupFormController)(this.Controller)).PopupFormAction));
// PopupFormIsClosedAsync is bound as a method group with this component as receiver, so once it
// finishes this grid re-renders and can drop the popup when ShowPopupForm turns false.
__builder3.AddComponentParameter(88, "OnFormIsClosing", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, ((MyApp.BlazorServer.Abstractions.ViewControllers.IShowPopupFormController)(this.Controller)).PopupFormIsClosedAsync)));
__builder3.CloseComponent();
}
}));
__builder2.CloseComponent();
}));
// This closes the loading panel opened at the top, so the open and close calls stay balanced
// inside the Controller != null branch.
__builder.CloseComponent();
}
        }
    }
}
