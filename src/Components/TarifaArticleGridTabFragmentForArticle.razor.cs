/*
 * Renders an article's tariffs tab: a loading panel wrapping a vertical stack that holds a grid of
 * tariff rows and, when requested, a popup edit form. Every value comes from the inherited
 * Controller. IsLoadingGrid drives the overlay, DataSource and KeyFieldNames feed the grid,
 * BuscarTrad supplies each caption, and GridRef receives the grid instance once it has rendered.
 * The same Controller object is cast to IModificarGridController to decide on and start row edits,
 * and to IShowPopupFormController to show, configure and close the popup, so it must implement
 * both interfaces. Clicking a row's edit button calls ModificarModelAsync with that row. The form
 * appears on the next render where ShowPopupForm is true, and closing it calls
 * PopupFormIsClosedAsync.
 */
using MyApp.BlazorComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;
using MyApp.Common.Enums;
using MyApp.Tarifes.StdSharedPlugin.Data.Lookups;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.EntityFrameworkCore;

namespace MyApp.Tarifes.StdFormPlugin.Components
{
    /// <summary>
    /// Declares no fields of its own. Controller and everything read through it come from the base
    /// class, so this class only turns that state into markup.
    /// </summary>
    public class TarifaArticleGridTabFragmentForArticle : TarifaArticleGridTabFragmentForArticleBase
    {
        /// <summary>
        /// Blazor calls this on every render and rebuilds the whole tree, then diffs it against the
        /// previous one. The integer passed with each frame is its sequence number, which the diff
        /// uses to match frames across renders. Each number here is a literal, unique from 0 to 88
        /// even inside the nested fragments, and must stay fixed to its position so the diff stays
        /// correct.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            
            // With no Controller the method emits nothing at all, not even the loading overlay, so
            // the tab stays blank until Controller is assigned and another render happens.
            if (Controller != null)
            {
                __builder.OpenComponent<DevExpress.Blazor.DxLoadingPanel>(0);
                // The overlay covers the child content while IsLoadingGrid is true, and the grid
                // stays in the tree underneath it. Toggling the flag therefore shows or hides the
                // overlay without rebuilding the grid.
                __builder.AddComponentParameter(1, 
                    "Visible", 
                    Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Controller.IsLoadingGrid)
                );
                // BuscarTrad is called again on every render, so the caption follows the current
                // translation whenever the component re-renders.
                __builder.AddComponentParameter(2, 
                    "Text", 
                    Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Carregant..."))
                );
                __builder.AddComponentParameter(3, 
                    "CssClass", 
                     @"w-100 h-75"
                );
                // The child content is a delegate that runs when the panel renders its body.
                // Controller is read at that moment, not when this outer method captured it.
                __builder.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    // The stack lays out the grid and the optional popup form one above the other,
                    // in that order.
                    __builder2.OpenComponent<DevExpress.Blazor.DxStackLayout>(5);
                    __builder2.AddComponentParameter(6, 
                        "CssClass", 
                         @"w-100"
                    );
                    __builder2.AddComponentParameter(7, 
                        "Orientation", 
                        Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.Orientation>(DevExpress.Blazor.Orientation.Vertical)
                    );
                    __builder2.AddAttribute(8, "Items", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                    {
                        // The grid is typed on TarifaArticleGridForTabModel, which is the row type
                        // handed to the cell templates below as DataItem.
                        __builder3.OpenComponent<MyApp.BlazorComponents.AdsGrid<MyApp.Tarifes.StdSharedPlugin.Data.Models.TarifaArticleGridForTabModel>>(9);
                        // Data is typed as object, so DataSource can be any collection or source
                        // object that the grid accepts, with no compile-time check against the row
                        // type.
                        __builder3.AddComponentParameter(10, 
                            "Data", 
                            Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>(Controller.DataSource)
                        );
                        // KeyFieldNames tells the grid which fields identify a row, so row
                        // identity survives a reload of DataSource.
                        __builder3.AddComponentParameter(11, 
                            "KeyFieldNames", 
                            Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<System.String>>(Controller.KeyFieldNames)
                        );
                        __builder3.AddComponentParameter(12, 
                            "CssClass", 
                             @"mt-1"
                        );
                        __builder3.AddAttribute(13, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                        {
                            // The command column is fixed at 120px, and its new-record button is
                            // switched off. The only command this tab shows is the per-row edit
                            // button built in the template below.
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridCommandColumn>(14);
                            __builder4.AddComponentParameter(15, 
                                "Width", 
                                 @"120px"
                            );
                            __builder4.AddComponentParameter(16, 
                                "NewButtonVisible", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false)
                            );
                            // This template replaces the default command cell for each row.
                            // context.DataItem is the row's model, and the cell stays empty
                            // whenever the edit check below is false.
                            __builder4.AddAttribute(17, "CellDisplayTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.GridCommandColumnCellDisplayTemplateContext>)(context => (__builder5) =>
                            {
                                // CanModificarRecord takes no row argument, so the result is the
                                // same for every row in one render: either all rows get an edit
                                // button or none do.
                                if (((IModificarGridController<TarifaArticleFormKeyModel, TarifaArticleFormPopupModel>)Controller).CanModificarRecord())
                                {
                                    __builder5.OpenComponent<DevExpress.Blazor.DxButton>(18);
                                    __builder5.AddComponentParameter(19, 
                                        "name", 
                                         @"tt-edit-model"
                                    );
                                    // The callback is created with this component as receiver, so
                                    // Blazor re-renders the component after ModificarModelAsync
                                    // completes. That re-render is what picks up a changed
                                    // ShowPopupForm. The lambda captures this cell's context, so
                                    // the row passed is the one the button was drawn for.
                                    __builder5.AddComponentParameter(20, 
                                        "Click", 
                                        Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => {await ((IModificarGridController<TarifaArticleFormKeyModel, TarifaArticleFormPopupModel>)Controller).ModificarModelAsync(context.DataItem);}))
                                    );
                                    // The tooltip text is looked up through BuscarTrad like the
                                    // column captions, so it follows the active language.
                                    __builder5.AddComponentParameter(21, 
                                        "title", 
                                        Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Editar"))
                                    );
                                    __builder5.AddComponentParameter(22, 
                                        "RenderStyle", 
                                        Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.ButtonRenderStyle>(DevExpress.Blazor.ButtonRenderStyle.Primary)
                                    );
                                    __builder5.AddComponentParameter(23, 
                                         "IconCssClass", 
                                         @"fa-solid fa-pen ads-icon"
                                    );
                                    __builder5.CloseComponent();
                                }
                            }
                            ));
                            __builder4.CloseComponent();
                            // Whitespace markup between the column components carries no visible
                            // content, but it still takes its own sequence number.
                            __builder4.AddMarkupContent(24, "\r\n\r\n                        ");
                            // The tariff code column is the only one given a SortIndex. Index 0
                            // with Descending makes it the sole initial sort key, so the highest
                            // code is listed first until the user changes the sort.
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(25);
                            __builder4.AddComponentParameter(26, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Tarifa"))
                            );
                            __builder4.AddComponentParameter(27, 
                                "FieldName", 
                                 @"CodiTarifa"
                            );
                            __builder4.AddComponentParameter(28, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.AddComponentParameter(29, 
                                "SortIndex", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(0)
                            );
                            __builder4.AddComponentParameter(30, 
                                "SortOrder", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.GridColumnSortOrder>(DevExpress.Blazor.GridColumnSortOrder.Descending)
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(31, "\r\n                        ");
                            // The name column is given 100% width while every other data column
                            // gets 25%, so it is the column meant to take the remaining horizontal
                            // space.
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(32);
                            __builder4.AddComponentParameter(33, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Nom tarifa"))
                            );
                            __builder4.AddComponentParameter(34, 
                                "FieldName", 
                                 @"NomTarifa"
                            );
                            __builder4.AddComponentParameter(35, 
                                "Width", 
                                 @"100%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(36, "\r\n                        ");
                            // From here on, each column binds FieldName to a property of the row
                            // model by name. A misspelt name is not caught at compile time.
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(37);
                            __builder4.AddComponentParameter(38, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Divisa"))
                            );
                            __builder4.AddComponentParameter(39, 
                                "FieldName", 
                                 @"CodiMoneda"
                            );
                            __builder4.AddComponentParameter(40, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(41, "\r\n                        ");
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(42);
                            __builder4.AddComponentParameter(43, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Preu"))
                            );
                            __builder4.AddComponentParameter(44, 
                                "FieldName", 
                                 @"Preu"
                            );
                            __builder4.AddComponentParameter(45, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(46, "\r\n                        ");
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(47);
                            __builder4.AddComponentParameter(48, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"% marge"))
                            );
                            __builder4.AddComponentParameter(49, 
                                "FieldName", 
                                 @"PercentMarge"
                            );
                            __builder4.AddComponentParameter(50, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(51, "\r\n                        ");
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(52);
                            __builder4.AddComponentParameter(53, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Dte. unit"))
                            );
                            __builder4.AddComponentParameter(54, 
                                "FieldName", 
                                 @"DescompteUnit"
                            );
                            __builder4.AddComponentParameter(55, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(56, "\r\n                        ");
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(57);
                            __builder4.AddComponentParameter(58, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"% dte. 1"))
                            );
                            __builder4.AddComponentParameter(59, 
                                "FieldName", 
                                 @"PercentDescompte1"
                            );
                            __builder4.AddComponentParameter(60, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(61, "\r\n                        ");
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(62);
                            __builder4.AddComponentParameter(63, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"% dte. 2"))
                            );
                            __builder4.AddComponentParameter(64, 
                                "FieldName", 
                                 @"PercentDescompte2"
                            );
                            __builder4.AddComponentParameter(65, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(66, "\r\n                        ");
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(67);
                            __builder4.AddComponentParameter(68, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"% comis."))
                            );
                            __builder4.AddComponentParameter(69, 
                                "FieldName", 
                                 @"PercentComisio"
                            );
                            __builder4.AddComponentParameter(70, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(71, "\r\n                        ");
                            // This column and the next one are the only columns whose filter-row
                            // editor is hidden, so users cannot type a filter for them in the
                            // filter row.
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(72);
                            __builder4.AddComponentParameter(73, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Bloq. marge"))
                            );
                            __builder4.AddComponentParameter(74, 
                                "FieldName", 
                                 @"CodiMarge"
                            );
                            __builder4.AddComponentParameter(75, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.AddComponentParameter(76, 
                                "FilterRowEditorVisible", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false)
                            );
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(77, "\r\n                        ");
                            __builder4.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(78);
                            __builder4.AddComponentParameter(79, 
                                "Caption", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Controller.BuscarTrad(@"Llistar"))
                            );
                            __builder4.AddComponentParameter(80, 
                                "FieldName", 
                                 @"CodiLlistar"
                            );
                            __builder4.AddComponentParameter(81, 
                                "Width", 
                                 @"25%"
                            );
                            __builder4.AddComponentParameter(82, 
                                "FilterRowEditorVisible", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false)
                            );
                            __builder4.CloseComponent();
                        }
                        ));
                        // Blazor assigns component references after the render completes. GridRef
                        // therefore stays unset until the grid has rendered once, and any
                        // controller code that uses it before then sees no grid.
                        __builder3.AddComponentReferenceCapture(83, (__value) => {
							Controller.GridRef = (DevExpress.Blazor.IGrid)__value;
						}
						);
                        __builder3.CloseComponent();
                        // The form is a sibling of the grid, not a popup inside it, and exists
                        // only while ShowPopupForm is true. Once the flag goes false the form
                        // leaves the tree and Blazor disposes it, so each opening starts a fresh
                        // form instance.
                        if (((IShowPopupFormController<TarifaArticleFormKeyModel, TarifaArticleFormPopupModel>)Controller).ShowPopupForm)
                        {
                            __builder3.OpenComponent<MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm>(84);
                            // RootModel and TarifaArticlePkeys are read directly from Controller
                            // rather than through the popup interface. They must be set on the
                            // controller before ShowPopupForm becomes true, or the form opens with
                            // whatever values they held before.
                            __builder3.AddComponentParameter(85, 
                                "RootModel", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.Tarifes.StdFormPlugin.Data.Models.TarifaRootModel>(Controller.RootModel)
                            );
                            __builder3.AddComponentParameter(86, 
                                "TarifaArticlePkeys", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.Tarifes.StdSharedPlugin.Data.Requests.TarifaArticlePkeysReq>(Controller.TarifaArticlePkeys)
                            );
                            // PopupFormAction passes the FormAction mode the controller chose, so
                            // the one form component can serve each action the controller opens it
                            // for.
                            __builder3.AddComponentParameter(87, 
                                "PopupFormAction", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MyApp.Common.Enums.FormAction>(((IShowPopupFormController<TarifaArticleFormKeyModel, TarifaArticleFormPopupModel>)Controller).PopupFormAction)
                            );
                            // The close callback is a method group on the controller, wrapped with
                            // this component as receiver. After PopupFormIsClosedAsync finishes,
                            // this component re-renders, and the popup disappears if the
                            // controller has cleared ShowPopupForm.
                            __builder3.AddComponentParameter(88, 
                                "OnFormIsClosing", 
                                Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, ((IShowPopupFormController<TarifaArticleFormKeyModel, TarifaArticleFormPopupModel>)Controller).PopupFormIsClosedAsync))
                            );
                            __builder3.CloseComponent();
                        }
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                // Closing the loading panel here ends the only top-level frame. Everything above
                // nests inside it, so Open and Close calls must stay balanced at each level.
                __builder.CloseComponent();
            }
        }
    }
}
