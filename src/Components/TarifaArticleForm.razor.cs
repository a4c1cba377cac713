/*
 * Renders a modal popup for editing the single object in Controller.EditModel. The popup holds a
 * read-only article code, two combo boxes that share one data source, and six decimal spin
 * editors, along with a toolbar, a validation flyout and a separate confirm-to-close message
 * popup. The component keeps no state of its own. Every value is read from Controller on each
 * render, and every edit is written back through a two-way binding callback. Saving runs through
 * EditForm submission, which validates with FluentValidation and then calls the controller's valid
 * or invalid submit handler. The controller also drives visibility, loading, the active tab and
 * closing.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Forms;
using MyApp.BlazorComponents;
using MyApp.BlazorComponents.DialogsWindows;
using MyApp.BlazorComponents.Navigation;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using System.Linq.Expressions;

namespace MyApp.Tarifes.StdFormPlugin.Components;
/// <summary>
/// Only supplies markup. Controller, the edit model and every handler come from
/// TarifaArticleFormBase and the controller interfaces it is cast to.
/// </summary>
public class TarifaArticleForm : TarifaArticleFormBase
{
    /// <summary>
    /// Builds the tree in one pass. Each integer argument is a sequence number that Blazor uses to
    /// match frames between renders, so each must stay a constant that is unique and increasing
    /// within its builder. Renumbering or reusing numbers changes how the diff matches frames and
    /// can make components be recreated and lose their state.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Emitted before the null check, so the style is present even while nothing else renders.
        // As an ordinary style element it applies page-wide, capping every matching DevExpress
        // modal popup at 800px; !important lets it win over the width the popup sets itself.
        __builder.AddMarkupContent(0, "<style>\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup {\r\n        max-width: 800px !important;\r\n    }\r\n</style>");

        // Everything below dereferences Controller.EditModel without further checks. Until both
        // Controller and EditModel are set, only the style renders. The form appears on the first
        // render after both are assigned.
        if (Controller != null && Controller.EditModel != null)
        {
            // The form popup and the confirm popup at the end are siblings, so the confirm dialog
            // can be shown while the form popup is still open.
            __builder.OpenComponent<AdsFormPopup>(1);
            // Controller is cast directly to IPopupController here and to IGuardarFormController
            // below. If its runtime type lacks either interface, the render throws
            // InvalidCastException instead of skipping the feature.
            __builder.AddComponentParameter(2, "Visible", (object)RuntimeHelpers.TypeCheck(((IPopupController)Controller).GetPopupVisible()));
            // Every visible caption, tooltip and message in this form is the string returned by
            // Controller.BuscarTrad for a fixed literal. The literals act as keys, so changing one
            // changes which text is looked up.
            __builder.AddComponentParameter(3, "HeaderText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Línia d'artícle")));
            // Passing this as the receiver ties each callback to this component, so after the
            // handler's task completes Blazor notifies this component and it can re-render with
            // the controller's new state.
            __builder.AddComponentParameter(4, "OnClosing", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<PopupClosingEventArgs>((object)this, new Func<PopupClosingEventArgs, Task>(((IPopupController)Controller).PopupClosingAsync))));
            // OnSaving is typed EventCallback<bool>, but the delegate takes no arguments, so the
            // bool the popup supplies is discarded. It calls the same HandleValidSubmitAsync that
            // EditForm uses as OnValidSubmit below, and this call does not go through EditForm's
            // submit path.
            __builder.AddComponentParameter(5, "OnSaving", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<bool>((object)this, new Func<Task>(((IGuardarFormController)Controller).HandleValidSubmitAsync))));
            // The popup's content is a fragment, so it is built only when AdsFormPopup renders it,
            // reading Controller values at that moment.
            __builder.AddAttribute(6, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(7, "div");
                __builder2.AddAttribute(8, "class", "m-1");
                // Wraps the whole EditForm, so the loading state covers both the fields and the
                // toolbar.
                __builder2.OpenComponent<DxLoadingPanel>(9);
                __builder2.AddComponentParameter(10, "Visible", (object)RuntimeHelpers.TypeCheck(Controller.IsLoadingForm));
                __builder2.AddComponentParameter(11, "Text", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Carregant")));
                __builder2.AddComponentParameter(12, "CssClass", "w-100 h-75");
                // With IsContentVisible false, DxLoadingPanel hides its content while Visible
                // (Controller.IsLoadingForm) is true, so the user cannot edit or save a
                // half-loaded model.
                __builder2.AddComponentParameter(13, "IsContentVisible", (object)RuntimeHelpers.TypeCheck(false));
                __builder2.AddAttribute(14, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    // The EditForm creates an EditContext from Model. If Controller.EditModel is
                    // replaced by a different instance, EditForm builds a new EditContext and
                    // earlier validation messages are dropped.
                    __builder3.OpenComponent<EditForm>(15);
                    __builder3.AddComponentParameter(16, "name", "clientpreuespecial_form");
                    // The model is passed as object. The typed property access in the field
                    // bindings below relies on Controller.EditModel's declared type, not on this
                    // parameter.
                    __builder3.AddComponentParameter(17, "Model", (object)RuntimeHelpers.TypeCheck<object>(Controller.EditModel));
                    // On submit, EditForm validates the EditContext and calls exactly one of these
                    // two handlers. Valid input goes to HandleValidSubmitAsync and invalid input
                    // to HandleInvalidSubmitAsync. The EditContext argument is discarded because
                    // both delegates take no parameters.
                    __builder3.AddComponentParameter(18, "OnValidSubmit", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<EditContext>((object)this, new Func<Task>(((IGuardarFormController)Controller).HandleValidSubmitAsync))));
                    __builder3.AddComponentParameter(19, "OnInvalidSubmit", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<EditContext>((object)this, new Func<Task>(((IGuardarFormController)Controller).HandleInvalidSubmitAsync))));
                    // EditFormContext is the form's EditContext. The fragment below does not use
                    // it by name; ValidationSummary and the editors pick it up through the
                    // cascading value EditForm provides.
                    __builder3.AddAttribute(20, "ChildContent", (RenderFragment<EditContext>)(EditFormContext =>
                    {
                        return (RenderFragment)(__builder4 =>
                        {
                            // Vertical captions put each label above its editor. w-100 lets the
                            // layout fill the popup, whose width is capped by the style at the
                            // top.
                            __builder4.OpenComponent<DxFormLayout>(21);
                            __builder4.AddComponentParameter(22, "CaptionPosition", (object)RuntimeHelpers.TypeCheck(CaptionPosition.Vertical));
                            __builder4.AddComponentParameter(23, "CssClass", "w-100");
                            __builder4.AddAttribute(24, "ChildContent", (RenderFragment)(__builder5 =>
                            {
                                // The validator attaches FluentValidation to the cascaded
                                // EditContext, so it must stay inside the EditForm. With assembly
                                // scanning disabled, the library does not search assemblies for a
                                // validator of the model's type, so one has to be available to it
                                // some other way, such as dependency injection.
                                __builder5.OpenComponent<Blazored.FluentValidation.FluentValidationValidator>(25);
                                __builder5.AddComponentParameter(26, "DisableAssemblyScanning", (object)RuntimeHelpers.TypeCheck(true));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(27, "\r\n\r\n                        ");
                                __builder5.OpenComponent<DxFormLayoutTabPages>(28);
                                // Two-way binding of the active tab: the value is read from
                                // Controller.ActiveTabIndex on every render, and a tab change
                                // writes the new index back. Only one tab page is declared, so the
                                // valid index here is 0.
                                __builder5.AddComponentParameter(29, "ActiveTabIndex", (object)RuntimeHelpers.TypeCheck(Controller.ActiveTabIndex));
                                // CreateInferredEventCallback wraps the setter lambda; the current
                                // value is passed only so the overload can infer the callback's
                                // type. The same pattern binds every editor below.
                                __builder5.AddComponentParameter(30, "ActiveTabIndexChanged", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<int>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<int>)(__value => Controller.ActiveTabIndex = __value), Controller.ActiveTabIndex))));
                                __builder5.AddAttribute(31, "ChildContent", (RenderFragment)(__builder6 =>
                                {
                                    // All editors sit in this one tab page, laid out as the item
                                    // sequence below.
                                    __builder6.OpenComponent<DxFormLayoutTabPage>(32);
                                    __builder6.AddComponentParameter(33, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Article")));
                                    __builder6.AddAttribute(34, "ChildContent", (RenderFragment)(__builder7 =>
                                    {
                                        // If the layout uses twelve columns, as DxFormLayout does,
                                        // the spans fill two rows exactly: 3 for the article, 5
                                        // for the empty item, then 2 and 2 for the combos (3+5+2+2
                                        // = 12), followed by six editors of 2 each (6×2 = 12).
                                        // Changing any span shifts the rest of the items.
                                        __builder7.OpenComponent<AdsFormLayoutItem>(35);
                                        __builder7.AddComponentParameter(36, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Article")));
                                        __builder7.AddComponentParameter(37, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(3));
                                        __builder7.AddAttribute(38, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // ReadOnly means the article code is shown but
                                                // cannot be typed over, even though a TextChanged
                                                // binding is still supplied below.
                                                __builder8.OpenComponent<AdsTextBox>(39);
                                                __builder8.AddComponentParameter(40, "name", "article_textedit");
                                                __builder8.AddComponentParameter(41, "ReadOnly", (object)RuntimeHelpers.TypeCheck(true));
                                                // Text reads Controller.EditModel.CodiArticle on
                                                // every render, so the box always shows the model's
                                                // current value.
                                                __builder8.AddComponentParameter(42, "Text", (object)RuntimeHelpers.TypeCheck(Controller.EditModel.CodiArticle));
                                                __builder8.AddComponentParameter(43, "TextChanged", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<string>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<string>)(__value => Controller.EditModel.CodiArticle = __value), Controller.EditModel.CodiArticle))));
                                                // The expression identifies the model property to
                                                // the form, so validation messages for CodiArticle
                                                // are tied to this editor and to the summary. Each
                                                // editor below passes a matching expression for its
                                                // own property.
                                                __builder8.AddComponentParameter(44, "TextExpression", (object)RuntimeHelpers.TypeCheck<Expression<Func<string>>>((Expression<Func<string>>)(() => Controller.EditModel.CodiArticle)));
                                                __builder8.CloseComponent();
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(45, "\r\n\r\n                                ");
                                        // Has no caption and no content. It only takes up 5
                                        // columns so the two combos land at the right end of the
                                        // first row.
                                        __builder7.OpenComponent<AdsFormLayoutItem>(46);
                                        __builder7.AddComponentParameter(47, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(5));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(48, "\r\n                                \r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(49);
                                        __builder7.AddComponentParameter(50, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Bloq. marge")));
                                        __builder7.AddComponentParameter(51, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(52, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // The helper receives both generic arguments
                                                // explicitly as SNTypeWrapper. The remaining
                                                // arguments are pairs of sequence number and value:
                                                // name, Controller.SNEnumDataSource, the text field
                                                // "DisplayText", a drop-down visibility callback,
                                                // the current Marge value, its change callback and
                                                // its expression. The bool passed to the visibility
                                                // callback is forwarded to
                                                // OnDropDownSNVisibleChangedAsync.
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsComboBox_0<MyApp.Common.Enums.SNTypeWrapper, MyApp.Common.Enums.SNTypeWrapper>(__builder8, 53, 54, "marge_combobox", 55, Controller.SNEnumDataSource, 56, "DisplayText", 57, EventCallback.Factory.Create<bool>((object)this, v => Controller.OnDropDownSNVisibleChangedAsync(v))
                                            , 58, Controller.EditModel.Marge, 59, EventCallback.Factory.Create<MyApp.Common.Enums.SNTypeWrapper>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<MyApp.Common.Enums.SNTypeWrapper>)(__value => Controller.EditModel.Marge = __value), Controller.EditModel.Marge))
                                            , 60, (Expression<Func<MyApp.Common.Enums.SNTypeWrapper>>)(() => Controller.EditModel.Marge));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(61, "\r\n\r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(62);
                                        __builder7.AddComponentParameter(63, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Llistar")));
                                        __builder7.AddComponentParameter(64, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(65, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // Same shape as the Marge combo above, with the same
                                                // data source and the same visibility handler, but
                                                // bound to EditModel.Llistar. Since both combos call
                                                // one handler, that handler cannot tell from its
                                                // bool argument which of the two drop-downs opened
                                                // or closed.
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsComboBox_1<MyApp.Common.Enums.SNTypeWrapper, MyApp.Common.Enums.SNTypeWrapper>(__builder8, 66, 67, "llistar_combobox", 68, Controller.SNEnumDataSource, 69, "DisplayText", 70, EventCallback.Factory.Create<bool>((object)this, v => Controller.OnDropDownSNVisibleChangedAsync(v))
                                            , 71, Controller.EditModel.Llistar, 72, EventCallback.Factory.Create<MyApp.Common.Enums.SNTypeWrapper>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<MyApp.Common.Enums.SNTypeWrapper>)(__value => Controller.EditModel.Llistar = __value), Controller.EditModel.Llistar))
                                            , 73, (Expression<Func<MyApp.Common.Enums.SNTypeWrapper>>)(() => Controller.EditModel.Llistar));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(74, "\r\n\r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(75);
                                        __builder7.AddComponentParameter(76, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Preu")));
                                        __builder7.AddComponentParameter(77, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(78, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // Generic argument decimal must match
                                                // EditModel.Preu's type. The fourth value,
                                                // Controller.DecimalsPreuMask, comes from the
                                                // controller, so its precision can change between
                                                // renders.
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsSpinEdit_2<decimal>(__builder8, 79, 80, "preu_spinedit", 81, Controller.DecimalsPreuMask, 82, Controller.EditModel.Preu, 83, EventCallback.Factory.Create<decimal>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<decimal>)(__value => Controller.EditModel.Preu = __value), Controller.EditModel.Preu))
                                            , 84, (Expression<Func<decimal>>)(() => Controller.EditModel.Preu));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(85, "\r\n\r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(86);
                                        __builder7.AddComponentParameter(87, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("% marge")));
                                        __builder7.AddComponentParameter(88, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(89, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // The percentage editors pass the literal "P2" in
                                                // the position where the price editors pass
                                                // Controller.DecimalsPreuMask. Their precision is
                                                // therefore fixed here and does not follow the
                                                // controller.
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsSpinEdit_3<decimal>(__builder8, 90, 91, "percentmarge_spinedit", 92, "P2", 93, Controller.EditModel.PercentMarge, 94, EventCallback.Factory.Create<decimal>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<decimal>)(__value => Controller.EditModel.PercentMarge = __value), Controller.EditModel.PercentMarge))
                                            , 95, (Expression<Func<decimal>>)(() => Controller.EditModel.PercentMarge));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(96, "\r\n\r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(97);
                                        __builder7.AddComponentParameter(98, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Dte. unit.")));
                                        __builder7.AddComponentParameter(99, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(100, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // The unit discount shares DecimalsPreuMask with
                                                // Preu, so both are shown with the same precision.
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsSpinEdit_4<decimal>(__builder8, 101, 102, "dteunit_spinedit", 103, Controller.DecimalsPreuMask, 104, Controller.EditModel.DescompteUnit, 105, EventCallback.Factory.Create<decimal>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<decimal>)(__value => Controller.EditModel.DescompteUnit = __value), Controller.EditModel.DescompteUnit))
                                            , 106, (Expression<Func<decimal>>)(() => Controller.EditModel.DescompteUnit));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(107, "\r\n\r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(108);
                                        __builder7.AddComponentParameter(109, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("% dte. 1")));
                                        __builder7.AddComponentParameter(110, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(111, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // The two discount percentages are separate model
                                                // properties, PercentDescompte1 and
                                                // PercentDescompte2, each with its own binding and
                                                // expression.
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsSpinEdit_5<decimal>(__builder8, 112, 113, "pordte1_spinedit", 114, "P2", 115, Controller.EditModel.PercentDescompte1, 116, EventCallback.Factory.Create<decimal>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<decimal>)(__value => Controller.EditModel.PercentDescompte1 = __value), Controller.EditModel.PercentDescompte1))
                                            , 117, (Expression<Func<decimal>>)(() => Controller.EditModel.PercentDescompte1));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(118, "\r\n\r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(119);
                                        __builder7.AddComponentParameter(120, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("% dte. 2")));
                                        __builder7.AddComponentParameter(121, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(122, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsSpinEdit_6<decimal>(__builder8, 123, 124, "pordte2_spinedit", 125, "P2", 126, Controller.EditModel.PercentDescompte2, 127, EventCallback.Factory.Create<decimal>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<decimal>)(__value => Controller.EditModel.PercentDescompte2 = __value), Controller.EditModel.PercentDescompte2))
                                            , 128, (Expression<Func<decimal>>)(() => Controller.EditModel.PercentDescompte2));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(129, "\r\n\r\n                                ");
                                        __builder7.OpenComponent<AdsFormLayoutItem>(130);
                                        __builder7.AddComponentParameter(131, "Caption", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("% comis.")));
                                        __builder7.AddComponentParameter(132, "ColSpanMd", (object)RuntimeHelpers.TypeCheck(2));
                                        __builder7.AddAttribute(133, "ChildContent", (RenderFragment<object>)(context =>
                                        {
                                            return (RenderFragment)(__builder8 =>
                                            {
                                                // Last item of the second row. With the spans above,
                                                // that row totals 2+2+2+2+2+2 = 12.
                                                __Blazor.MyApp.Tarifes.StdFormPlugin.Components.TarifaArticleForm.TypeInference.CreateAdsSpinEdit_7<decimal>(__builder8, 134, 135, "percentcomisio_spinedit", 136, "P2", 137, Controller.EditModel.PercentComisio, 138, EventCallback.Factory.Create<decimal>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback((object)this, (Action<decimal>)(__value => Controller.EditModel.PercentComisio = __value), Controller.EditModel.PercentComisio))
                                            , 139, (Expression<Func<decimal>>)(() => Controller.EditModel.PercentComisio));
                                            });
                                        }));
                                        __builder7.CloseComponent();
                                    }));
                                    __builder6.CloseComponent();
                                }));
                                __builder5.CloseComponent();
                            }));
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(140, "\r\n\r\n                    ");
                            // The toolbar is inside the EditForm's content, not in the popup
                            // header, so its submit button belongs to this form.
                            __builder4.OpenComponent<AdsPopupToolbar>(141);
                            __builder4.AddAttribute(142, "ChildContent", (RenderFragment)(__builder5 =>
                            {
                                __builder5.OpenComponent<DxToolbarItem>(143);
                                __builder5.AddComponentParameter(144, "BeginGroup", (object)RuntimeHelpers.TypeCheck(true));
                                __builder5.AddComponentParameter(145, "Name", "Activar/Desactivar Groups");
                                __builder5.AddComponentParameter(146, "IconCssClass", "tb-icon fa-solid fa-eye");
                                __builder5.AddComponentParameter(147, "Tooltip", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Activar/Desactivar grups")));
                                __builder5.AddComponentParameter(148, "AdaptiveText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("A/D grups")));
                                __builder5.AddComponentParameter(149, "Alignment", (object)RuntimeHelpers.TypeCheck(ToolbarItemAlignment.Left));
                                // The click arguments are ignored because the delegate is a
                                // parameterless Action. Each click calls
                                // Controller.CanviarEstatGroups.
                                __builder5.AddComponentParameter(150, "Click", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<ToolbarItemClickEventArgs>((object)this, new Action(Controller.CanviarEstatGroups))));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(151, "\r\n\r\n                        ");
                                __builder5.OpenComponent<DxToolbarItem>(152);
                                // A fixed element id that other markup can reference by that exact
                                // string.
                                __builder5.AddComponentParameter(153, "Id", "ValidationFlyoutTarget");
                                __builder5.AddComponentParameter(154, "BeginGroup", (object)RuntimeHelpers.TypeCheck(true));
                                __builder5.AddComponentParameter(155, "Name", "Errors");
                                __builder5.AddComponentParameter(156, "IconCssClass", "tb-icon fa-solid fa-circle-exclamation");
                                __builder5.AddComponentParameter(157, "Tooltip", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Errors")));
                                __builder5.AddComponentParameter(158, "AdaptiveText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Errors")));
                                __builder5.AddComponentParameter(159, "Alignment", (object)RuntimeHelpers.TypeCheck(ToolbarItemAlignment.Right));
                                // Each click calls CanviarEstatValidationFlyout, which the
                                // controller is expected to reflect in IsValidationFlyoutOpen for
                                // the flyout below.
                                __builder5.AddComponentParameter(160, "Click", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<ToolbarItemClickEventArgs>((object)this, new Action(((IGuardarFormController)Controller).CanviarEstatValidationFlyout))));
                                __builder5.AddComponentParameter(161, "RenderStyle", (object)RuntimeHelpers.TypeCheck(ButtonRenderStyle.Danger));
                                __builder5.AddComponentParameter(162, "RenderStyleMode", (object)RuntimeHelpers.TypeCheck(ToolbarItemRenderStyleMode.Outline));
                                // Shown only while the controller reports
                                // IsValidationFlyoutButtonVisible, so the error button can appear
                                // and disappear between renders.
                                __builder5.AddComponentParameter(163, "Visible", (object)RuntimeHelpers.TypeCheck(((IGuardarFormController)Controller).IsValidationFlyoutButtonVisible));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(164, "\r\n\r\n                        ");
                                __builder5.OpenComponent<DxToolbarItem>(165);
                                __builder5.AddComponentParameter(166, "BeginGroup", (object)RuntimeHelpers.TypeCheck(true));
                                __builder5.AddComponentParameter(167, "Name", "Guardar");
                                __builder5.AddComponentParameter(168, "Text", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Guardar")));
                                __builder5.AddComponentParameter(169, "RenderStyle", (object)RuntimeHelpers.TypeCheck(ButtonRenderStyle.Success));
                                __builder5.AddComponentParameter(170, "AdaptiveText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Guardar")));
                                __builder5.AddComponentParameter(171, "Alignment", (object)RuntimeHelpers.TypeCheck(ToolbarItemAlignment.Right));
                                // Enabled is read from GetCanSave on every render.
                                __builder5.AddComponentParameter(172, "Enabled", (object)RuntimeHelpers.TypeCheck(((IGuardarFormController)Controller).GetCanSave()));
                                // There is no Click handler. Saving works by submitting the
                                // enclosing EditForm, which validates and then runs OnValidSubmit
                                // or OnInvalidSubmit. Moving this item outside the form would stop
                                // it from saving.
                                __builder5.AddComponentParameter(173, "SubmitFormOnClick", (object)RuntimeHelpers.TypeCheck(true));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(174, "\r\n\r\n                        ");
                                __builder5.OpenComponent<DxToolbarItem>(175);
                                __builder5.AddComponentParameter(176, "BeginGroup", (object)RuntimeHelpers.TypeCheck(true));
                                __builder5.AddComponentParameter(177, "Name", "Tancar");
                                __builder5.AddComponentParameter(178, "Text", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Tancar")));
                                __builder5.AddComponentParameter(179, "RenderStyle", (object)RuntimeHelpers.TypeCheck(ButtonRenderStyle.Secondary));
                                __builder5.AddComponentParameter(180, "AdaptiveText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Tancar")));
                                __builder5.AddComponentParameter(181, "Alignment", (object)RuntimeHelpers.TypeCheck(ToolbarItemAlignment.Right));
                                // Closing goes through Controller.TancarFormAsync rather than
                                // hiding the popup directly. The confirm popup at the end is shown
                                // or hidden from GetTancarPopupVisible.
                                __builder5.AddComponentParameter(182, "Click", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<ToolbarItemClickEventArgs>((object)this, new Func<Task>(Controller.TancarFormAsync))));
                                __builder5.CloseComponent();
                            }));
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(183, "\r\n\r\n                    ");
                            // The flyout's open state belongs to the controller. When the flyout
                            // closes itself, FlyoutIsClosed calls TancarValidationFlyout so the
                            // controller's flag matches again.
                            __builder4.OpenComponent<ValidationFlyout>(184);
                            __builder4.AddComponentParameter(185, "IsOpen", (object)RuntimeHelpers.TypeCheck(((IGuardarFormController)Controller).IsValidationFlyoutOpen));
                            __builder4.AddComponentParameter(186, "FlyoutIsClosed", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create((object)this, new Action(((IGuardarFormController)Controller).TancarValidationFlyout))));
                            __builder4.AddAttribute(187, "ChildContent", (RenderFragment)(__builder5 =>
                            {
                                // Without a Model parameter, ValidationSummary lists every message
                                // in the cascaded EditContext, including those from the
                                // FluentValidation validator. It therefore has to stay inside the
                                // EditForm.
                                __builder5.OpenComponent<ValidationSummary>(188);
                                __builder5.CloseComponent();
                            }));
                            __builder4.CloseComponent();
                        });
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
            __builder.OpenComponent<AdsMessagePopup>(189);
            // Visibility is read from GetTancarPopupVisible on each render, independent of the
            // form popup's own visibility.
            __builder.AddComponentParameter(190, "Visible", (object)RuntimeHelpers.TypeCheck(Controller.GetTancarPopupVisible()));
            __builder.AddComponentParameter(191, "HeaderText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Tancar")));
            __builder.AddComponentParameter(192, "BodyText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Hi han canvis sense guardar, està segur que vol sortir?")));
            __builder.AddComponentParameter(193, "PrimaryText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("Si")));
            __builder.AddComponentParameter(194, "SecondaryText", (object)RuntimeHelpers.TypeCheck(Controller.BuscarTrad("No")));
            // Both buttons' bool arguments are discarded. The primary button calls
            // OnAcceptTancarAsync, and the secondary one calls OnRejectTancarAsync.
            __builder.AddComponentParameter(195, "OnClickPrimary", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<bool>((object)this, new Func<Task>(Controller.OnAcceptTancarAsync))));
            __builder.AddComponentParameter(196, "OnClickSecondary", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<bool>((object)this, new Func<Task>(Controller.OnRejectTancarAsync))));
            __builder.CloseComponent();
        }
    }
}
