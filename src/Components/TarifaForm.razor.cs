/*
 * Builds the edit screen for one tarifa record as a Blazor render tree, reading every shown value
 * and every handler from Controller, so the markup itself holds no state. A loading panel wraps an
 * EditForm. The form's toolbar, validation flyout and two-tab form layout all sit inside that
 * EditForm, so the save item can submit it and validation can reach each editor. Field edits are
 * written straight back into Controller.EditModel through two-way bindings, while toolbar clicks,
 * tab changes and popup answers go to Controller methods. Two confirmation popups, one for closing
 * and one for deleting, are rendered next to the loading panel rather than inside it.
 */
using System;
using System.Linq.Expressions;
using Blazored.FluentValidation;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.BlazorComponents;
using MyApp.BlazorComponents.DialogsWindows;
using MyApp.BlazorComponents.Navigation;
using MyApp.Common.Enums;

namespace MyApp.Tarifes.StdFormPlugin.Components;

/// <summary>
/// Supplies only the rendering. Controller, which every value and callback below reads, is not
/// declared here and so comes from TarifaFormBase or a type above it.
/// </summary>
public class TarifaForm : TarifaFormBase
{
    /// <summary>
    /// Runs on every render, so each Controller member called here (BuscarTrad, GetCanSave,
    /// GetIsFormReadOnly, GetDependentTabsVisible and the rest) is evaluated again each time. The
    /// first argument of each builder call is a sequence number that the renderer's diff uses to
    /// match frames between renders. Each number belongs to one fixed place in this code, so any
    /// new call needs its own unused number rather than a copy of a nearby one.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // When Controller or its EditModel is null, nothing is emitted at all, not even the
        // popups. The nested fragments below read Controller.EditModel properties without any null
        // check and rely on this guard.
        if (Controller != null && Controller.EditModel != null)
        {
            // The loading panel wraps the whole form. Its Visible value comes from IsLoadingForm,
            // and with IsContentVisible false the wrapped form is not shown while the panel is
            // displayed.
            __builder.OpenComponent<DxLoadingPanel>(0);
            __builder.AddComponentParameter(1, "Visible", Controller.IsLoadingForm);
            // Each text a user sees is passed through Controller.BuscarTrad with the literal as
            // its argument. The Name values of the toolbar items further down are passed as plain
            // literals instead.
            __builder.AddComponentParameter(2, "Text", Controller.BuscarTrad("Carregant"));
            __builder.AddComponentParameter(3, "CssClass", "w-100 h-75");
            __builder.AddComponentParameter(4, "IsContentVisible", false);
            __builder.AddAttribute(5, "ChildContent", (RenderFragment)(loadingBuilder =>
            {
                // The EditForm creates an EditContext for EditModel and cascades it to everything
                // inside it. On submit it validates that context, then calls
                // HandleValidSubmitAsync when no validation messages remain and
                // HandleInvalidSubmitAsync otherwise.
                loadingBuilder.OpenComponent<EditForm>(6);
                loadingBuilder.AddComponentParameter(7, "name", "tarifa_form");
                loadingBuilder.AddComponentParameter(8, "Model", (object)Controller.EditModel);
                loadingBuilder.AddComponentParameter(9, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, Controller.HandleValidSubmitAsync));
                loadingBuilder.AddComponentParameter(10, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, Controller.HandleInvalidSubmitAsync));
                // The toolbar, the flyout and the layout are all placed inside the form's content
                // because they depend on it. The save item submits this form, and both
                // ValidationSummary and the FluentValidation validator read the cascaded
                // EditContext. Moving any of them outside the EditForm would cut that link.
                loadingBuilder.AddAttribute(11, "ChildContent", (RenderFragment<EditContext>)(editFormContext => formBuilder =>
                {
                    // The title is recomputed from SetejaToolbarTitle on every render, so it
                    // follows any change Controller makes to its own state.
                    formBuilder.OpenComponent<AdsPageToolbar>(12);
                    formBuilder.AddComponentParameter(13, "Title", Controller.SetejaToolbarTitle());
                    formBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(toolbarBuilder =>
                    {
                        // Only the first tab, index 0, gets the full set of toolbar items. On any
                        // other tab, such as the Articles tab at index 1, the toolbar offers only
                        // the Tancar item. The two branches use different sequence numbers, so
                        // switching tabs makes the diff replace the toolbar items rather than
                        // update them in place.
                        if (Controller.ActiveTabIndex == 0)
                        {
                            toolbarBuilder.OpenComponent<DxToolbarItem>(15);
                            toolbarBuilder.AddComponentParameter(16, "BeginGroup", true);
                            // The Click handler is CanviarEstatGroups. The header of the group on
                            // the first tab takes its visibility from
                            // Controller.GroupsHeaderVisible, which is read on every render.
                            toolbarBuilder.AddComponentParameter(17, "Name", "Activar/Desactivar Groups");
                            toolbarBuilder.AddComponentParameter(18, "IconCssClass", "tb-icon fa-solid fa-eye");
                            toolbarBuilder.AddComponentParameter(19, "Tooltip", Controller.BuscarTrad("Activar/Desactivar grups"));
                            toolbarBuilder.AddComponentParameter(20, "AdaptiveText", Controller.BuscarTrad("A/D grups"));
                            toolbarBuilder.AddComponentParameter(21, "Alignment", ToolbarItemAlignment.Left);
                            toolbarBuilder.AddComponentParameter(22, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Controller.CanviarEstatGroups));
                            toolbarBuilder.CloseComponent();

                            toolbarBuilder.OpenComponent<DxToolbarItem>(23);
                            // This item is displayed only while IsValidationFlyoutButtonVisible is
                            // true. Its Click goes to CanviarEstatValidationFlyout, and the flyout
                            // below reads IsValidationFlyoutOpen, so the button and the flyout are
                            // linked only through Controller state.
                            toolbarBuilder.AddComponentParameter(24, "Id", "ValidationFlyoutTarget");
                            toolbarBuilder.AddComponentParameter(25, "BeginGroup", true);
                            toolbarBuilder.AddComponentParameter(26, "Name", "Errors");
                            toolbarBuilder.AddComponentParameter(27, "IconCssClass", "tb-icon fa-solid fa-circle-exclamation");
                            toolbarBuilder.AddComponentParameter(28, "Tooltip", Controller.BuscarTrad("Errors"));
                            toolbarBuilder.AddComponentParameter(29, "AdaptiveText", Controller.BuscarTrad("Errors"));
                            toolbarBuilder.AddComponentParameter(30, "Alignment", ToolbarItemAlignment.Right);
                            toolbarBuilder.AddComponentParameter(31, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Controller.CanviarEstatValidationFlyout));
                            toolbarBuilder.AddComponentParameter(32, "RenderStyle", ButtonRenderStyle.Danger);
                            toolbarBuilder.AddComponentParameter(33, "RenderStyleMode", ToolbarItemRenderStyleMode.Plain);
                            toolbarBuilder.AddComponentParameter(34, "Visible", Controller.IsValidationFlyoutButtonVisible);
                            toolbarBuilder.CloseComponent();

                            toolbarBuilder.OpenComponent<DxToolbarItem>(35);
                            toolbarBuilder.AddComponentParameter(36, "BeginGroup", true);
                            // The item has no Click handler. SubmitFormOnClick makes it submit the
                            // enclosing EditForm, so saving always passes through validation and
                            // then reaches HandleValidSubmitAsync or HandleInvalidSubmitAsync.
                            // Whether the item is enabled is taken from GetCanSave on each render.
                            toolbarBuilder.AddComponentParameter(37, "Name", "Guardar");
                            toolbarBuilder.AddComponentParameter(38, "Text", Controller.BuscarTrad("Guardar"));
                            toolbarBuilder.AddComponentParameter(39, "RenderStyle", ButtonRenderStyle.Success);
                            toolbarBuilder.AddComponentParameter(40, "AdaptiveText", Controller.BuscarTrad("Guardar"));
                            toolbarBuilder.AddComponentParameter(41, "Alignment", ToolbarItemAlignment.Right);
                            toolbarBuilder.AddComponentParameter(42, "Enabled", Controller.GetCanSave());
                            toolbarBuilder.AddComponentParameter(43, "SubmitFormOnClick", true);
                            toolbarBuilder.CloseComponent();

                            toolbarBuilder.OpenComponent<DxToolbarItem>(44);
                            toolbarBuilder.AddComponentParameter(45, "BeginGroup", true);
                            // The Click handler is EliminarModelAsync, and Enabled is read from
                            // IsEliminarModelButtonEnabled. The delete confirmation popup at the
                            // end of this method is shown from MostrarEliminarModelPopupVisible.
                            toolbarBuilder.AddComponentParameter(46, "Name", "Eliminar");
                            toolbarBuilder.AddComponentParameter(47, "Text", Controller.BuscarTrad("Eliminar"));
                            toolbarBuilder.AddComponentParameter(48, "RenderStyle", ButtonRenderStyle.Danger);
                            toolbarBuilder.AddComponentParameter(49, "AdaptiveText", Controller.BuscarTrad("Eliminar"));
                            toolbarBuilder.AddComponentParameter(50, "Alignment", ToolbarItemAlignment.Right);
                            toolbarBuilder.AddComponentParameter(51, "Enabled", Controller.IsEliminarModelButtonEnabled);
                            toolbarBuilder.AddComponentParameter(52, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Controller.EliminarModelAsync));
                            toolbarBuilder.CloseComponent();

                            toolbarBuilder.OpenComponent<DxToolbarItem>(53);
                            toolbarBuilder.AddComponentParameter(54, "BeginGroup", true);
                            // The Click handler is TancarFormAsync. The close confirmation popup
                            // rendered after the loading panel is visible whenever
                            // GetTancarPopupVisible returns true.
                            toolbarBuilder.AddComponentParameter(55, "Name", "Tancar");
                            toolbarBuilder.AddComponentParameter(56, "Text", Controller.BuscarTrad("Tancar"));
                            toolbarBuilder.AddComponentParameter(57, "RenderStyle", ButtonRenderStyle.Secondary);
                            toolbarBuilder.AddComponentParameter(58, "AdaptiveText", Controller.BuscarTrad("Tancar"));
                            toolbarBuilder.AddComponentParameter(59, "Alignment", ToolbarItemAlignment.Right);
                            toolbarBuilder.AddComponentParameter(60, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Controller.TancarFormAsync));
                            toolbarBuilder.CloseComponent();
                        }
                        else
                        {
                            // This is the same Tancar item with the same handler as on the first
                            // tab. It keeps closing available on every tab, under its own sequence
                            // numbers.
                            toolbarBuilder.OpenComponent<DxToolbarItem>(61);
                            toolbarBuilder.AddComponentParameter(62, "BeginGroup", true);
                            toolbarBuilder.AddComponentParameter(63, "Name", "Tancar");
                            toolbarBuilder.AddComponentParameter(64, "Text", Controller.BuscarTrad("Tancar"));
                            toolbarBuilder.AddComponentParameter(65, "RenderStyle", ButtonRenderStyle.Secondary);
                            toolbarBuilder.AddComponentParameter(66, "AdaptiveText", Controller.BuscarTrad("Tancar"));
                            toolbarBuilder.AddComponentParameter(67, "Alignment", ToolbarItemAlignment.Right);
                            toolbarBuilder.AddComponentParameter(68, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Controller.TancarFormAsync));
                            toolbarBuilder.CloseComponent();
                        }
                    }));
                    formBuilder.CloseComponent();

                    // The flyout wraps a ValidationSummary, which lists every message stored in
                    // the cascaded EditContext, so the flyout must stay inside the EditForm.
                    // IsOpen is read from IsValidationFlyoutOpen on each render. FlyoutIsClosed
                    // calls TancarValidationFlyout, so Controller is informed whenever the flyout
                    // closes.
                    formBuilder.OpenComponent<ValidationFlyout>(70);
                    formBuilder.AddComponentParameter(71, "IsOpen", Controller.IsValidationFlyoutOpen);
                    formBuilder.AddComponentParameter(72, "FlyoutIsClosed", EventCallback.Factory.Create(this, Controller.TancarValidationFlyout));
                    formBuilder.AddAttribute(73, "ChildContent", (RenderFragment)(flyoutBuilder =>
                    {
                        flyoutBuilder.OpenComponent<ValidationSummary>(74);
                        flyoutBuilder.CloseComponent();
                    }));
                    formBuilder.CloseComponent();

                    // CaptionPosition.Vertical places each caption above its editor, and the w-100
                    // class stretches the layout to the full width of its container.
                    formBuilder.OpenComponent<DxFormLayout>(76);
                    formBuilder.AddComponentParameter(77, "CaptionPosition", CaptionPosition.Vertical);
                    formBuilder.AddComponentParameter(78, "CssClass", "w-100");
                    formBuilder.AddAttribute(79, "ChildContent", (RenderFragment)(layoutBuilder =>
                    {
                        // This component attaches FluentValidation to the EditForm's EditContext,
                        // which reaches it through the cascade even though it sits inside the
                        // layout. With DisableAssemblyScanning set to true, it does not search
                        // assemblies for a validator of the model type. No Validator parameter is
                        // passed either, so the validator has to be available from the service
                        // container.
                        layoutBuilder.OpenComponent<FluentValidationValidator>(80);
                        layoutBuilder.AddComponentParameter(81, "DisableAssemblyScanning", true);
                        layoutBuilder.CloseComponent();

                        // OnDemand renders a tab's content only when that tab is first activated,
                        // so TarifaArticleGrid is not created until the Articles tab is opened.
                        // ActiveTabIndex is bound two ways. The tab control reads it, and
                        // ActiveTabIndexChanged writes the new index back to Controller, and the
                        // toolbar branch above reads that index on the next render.
                        layoutBuilder.OpenComponent<DxFormLayoutTabPages>(83);
                        layoutBuilder.AddComponentParameter(84, "RenderMode", TabsRenderMode.OnDemand);
                        layoutBuilder.AddComponentParameter(85, "ActiveTabIndex", Controller.ActiveTabIndex);
                        layoutBuilder.AddComponentParameter(86, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, __value => Controller.ActiveTabIndex = __value));
                        layoutBuilder.AddAttribute(87, "ChildContent", (RenderFragment)(tabsBuilder =>
                        {
                            // This first tab, at index 0, holds every editable field of the
                            // record. It is also the only tab that shows the save, delete and
                            // errors items in the toolbar.
                            tabsBuilder.OpenComponent<DxFormLayoutTabPage>(88);
                            tabsBuilder.AddComponentParameter(89, "Caption", Controller.BuscarTrad("Formulari"));
                            tabsBuilder.AddAttribute(90, "ChildContent", (RenderFragment)(tabBuilder =>
                            {
                                // The group spans all 12 columns. Its header visibility follows
                                // GroupsHeaderVisible, and the header template draws a bordered
                                // div containing the text that BuscarTrad returns for "General".
                                tabBuilder.OpenComponent<DxFormLayoutGroup>(91);
                                tabBuilder.AddComponentParameter(92, "ColSpanMd", 12);
                                tabBuilder.AddComponentParameter(272, "HeaderVisible", Controller.GroupsHeaderVisible);
                                tabBuilder.AddAttribute(93, "HeaderTemplate", (RenderFragment<IFormLayoutGroupInfo>)(context => headerBuilder =>
                                {
                                    headerBuilder.OpenElement(94, "div");
                                    headerBuilder.AddAttribute(95, "class", "p-2 border-bottom");
                                    headerBuilder.OpenElement(96, "em");
                                    headerBuilder.AddContent(97, Controller.BuscarTrad("General"));
                                    headerBuilder.CloseElement();
                                    headerBuilder.CloseElement();
                                }));
                                // Items are placed on the layout's 12-column grid at the medium
                                // breakpoint. The first row adds up to exactly 12: Codi 1, spacer
                                // 2, Nom 3, Moneda 2 and spacer 4. The seven fields after that
                                // take 1 column each, 7 of 12, so they share the next row.
                                // Changing any ColSpanMd moves the point where every later item
                                // wraps.
                                tabBuilder.AddAttribute(98, "Items", (RenderFragment)(itemsBuilder =>
                                {
                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(99);
                                    itemsBuilder.AddComponentParameter(100, "Caption", Controller.BuscarTrad("Codi"));
                                    itemsBuilder.AddComponentParameter(101, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(102, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // The code editor is read-only at all times, whatever
                                        // GetIsFormReadOnly returns. The d4 format pads the
                                        // integer to at least four digits, so 7 displays as 0007,
                                        // while 12345 stays 12345.
                                        itemBuilder.OpenComponent<AdsSpinEdit<int>>(103);
                                        itemBuilder.AddComponentParameter(104, "name", "codi_spinedit");
                                        itemBuilder.AddComponentParameter(105, "DisplayFormat", "d4");
                                        itemBuilder.AddComponentParameter(106, "ReadOnly", true);
                                        itemBuilder.AddComponentParameter(107, "ShowValidationBorderWhenNotInvalid", false);
                                        itemBuilder.AddComponentParameter(108, "ShowClearButton", true);
                                        // Value, ValueChanged and ValueExpression together form a
                                        // two-way binding. The editor shows CodiTarifa, an edit
                                        // writes the new value back into EditModel, and the
                                        // expression identifies the model field so that validation
                                        // messages for it attach to this editor. Every editor
                                        // below uses the same three parameters.
                                        itemBuilder.AddComponentParameter(109, "Value", Controller.EditModel.CodiTarifa);
                                        itemBuilder.AddComponentParameter(110, "ValueChanged", EventCallback.Factory.Create<int>(this, __value => Controller.EditModel.CodiTarifa = __value));
                                        itemBuilder.AddComponentParameter(111, "ValueExpression", (Expression<Func<int>>)(() => Controller.EditModel.CodiTarifa));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    // This item has neither a caption nor content and only takes 2
                                    // columns of the first row.
                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(113);
                                    itemsBuilder.AddComponentParameter(114, "ColSpanMd", 2);
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(116);
                                    itemsBuilder.AddComponentParameter(117, "Caption", Controller.BuscarTrad("Nom"));
                                    itemsBuilder.AddComponentParameter(118, "ColSpanMd", 3);
                                    // The required-caption class only styles the caption. Whether
                                    // an empty name is rejected is decided by the validator
                                    // attached to the form.
                                    itemsBuilder.AddComponentParameter(119, "CaptionCssClass", "required-caption");
                                    itemsBuilder.AddAttribute(120, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        itemBuilder.OpenComponent<AdsTextBox>(121);
                                        itemBuilder.AddComponentParameter(122, "name", "nomtarifa_textbox");
                                        // Like most fields below, this editor becomes read-only
                                        // whenever GetIsFormReadOnly returns true. The text is
                                        // bound through Text, TextChanged and TextExpression
                                        // rather than Value.
                                        itemBuilder.AddComponentParameter(123, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.AddComponentParameter(124, "Text", Controller.EditModel.NomTarifa);
                                        itemBuilder.AddComponentParameter(125, "TextChanged", EventCallback.Factory.Create<string>(this, value => Controller.EditModel.NomTarifa = value));
                                        itemBuilder.AddComponentParameter(126, "TextExpression", (Expression<Func<string>>)(() => Controller.EditModel.NomTarifa));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(128);
                                    itemsBuilder.AddComponentParameter(129, "Caption", Controller.BuscarTrad("Moneda"));
                                    itemsBuilder.AddComponentParameter(130, "ColSpanMd", 2);
                                    itemsBuilder.AddComponentParameter(131, "CaptionCssClass", "required-caption");
                                    itemsBuilder.AddAttribute(132, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // MonedaMinimalRes is both the data item type and the
                                        // value type, so the selected item object itself is stored
                                        // in EditModel.Moneda rather than a key taken from it.
                                        itemBuilder.OpenComponent<AdsComboBox<MonedaMinimalRes, MonedaMinimalRes>>(133);
                                        itemBuilder.AddComponentParameter(134, "name", "moneda_combobox");
                                        itemBuilder.AddComponentParameter(135, "Data", Controller.MonedesDataSource);
                                        // Data is read from MonedesDataSource on each render. The
                                        // callback passes true to
                                        // OnDropDownMonedaVisibleChangedAsync when the list opens
                                        // and false when it closes.
                                        itemBuilder.AddComponentParameter(136, "DropDownVisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Controller.OnDropDownMonedaVisibleChangedAsync(value)));
                                        // The edit box text is composed from the declared columns
                                        // by index: {0} is CodiMoneda and {1} is NomMoneda. For
                                        // example, a currency with code X and name Y displays as
                                        // "X Y".
                                        itemBuilder.AddComponentParameter(137, "EditFormat", "{0} {1}");
                                        // The read-only state of this editor follows
                                        // GetIsCodiReadOnly rather than GetIsFormReadOnly, so it
                                        // can be locked or open independently of the other
                                        // editable fields.
                                        itemBuilder.AddComponentParameter(138, "ReadOnly", Controller.GetIsCodiReadOnly());
                                        itemBuilder.AddComponentParameter(139, "Value", Controller.EditModel.Moneda);
                                        itemBuilder.AddComponentParameter(140, "ValueChanged", EventCallback.Factory.Create<MonedaMinimalRes>(this, __value => Controller.EditModel.Moneda = __value));
                                        itemBuilder.AddComponentParameter(141, "ValueExpression", (Expression<Func<MonedaMinimalRes>>)(() => Controller.EditModel.Moneda));
                                        // The drop-down shows two columns. Each FieldName is
                                        // looked up by name on MonedaMinimalRes, so renaming
                                        // CodiMoneda or NomMoneda on that type breaks these
                                        // columns without a compile error.
                                        itemBuilder.AddAttribute(142, "Columns", (RenderFragment)(columnsBuilder =>
                                        {
                                            columnsBuilder.OpenComponent<DxListEditorColumn>(143);
                                            columnsBuilder.AddComponentParameter(144, "FieldName", "CodiMoneda");
                                            columnsBuilder.AddComponentParameter(145, "Caption", Controller.BuscarTrad("Codi"));
                                            columnsBuilder.AddComponentParameter(146, "Width", "15px");
                                            columnsBuilder.CloseComponent();

                                            columnsBuilder.OpenComponent<DxListEditorColumn>(148);
                                            columnsBuilder.AddComponentParameter(149, "FieldName", "NomMoneda");
                                            columnsBuilder.AddComponentParameter(150, "Caption", Controller.BuscarTrad("Descripció"));
                                            columnsBuilder.AddComponentParameter(151, "Width", "50px");
                                            columnsBuilder.CloseComponent();
                                        }));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    // This is a second spacer of 4 columns, and it brings the
                                    // first row to exactly 12.
                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(153);
                                    itemsBuilder.AddComponentParameter(154, "ColSpanMd", 4);
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(156);
                                    itemsBuilder.AddComponentParameter(157, "Caption", Controller.BuscarTrad("% marge"));
                                    itemsBuilder.AddComponentParameter(158, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(159, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // A decimal editor for PercentMarge. Its read-only state
                                        // follows GetIsFormReadOnly, like the remaining fields of
                                        // this tab.
                                        itemBuilder.OpenComponent<AdsSpinEdit<decimal>>(160);
                                        itemBuilder.AddComponentParameter(161, "name", "percentmarge_spinedit");
                                        itemBuilder.AddComponentParameter(162, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.AddComponentParameter(163, "Value", Controller.EditModel.PercentMarge);
                                        itemBuilder.AddComponentParameter(164, "ValueChanged", EventCallback.Factory.Create<decimal>(this, __value => Controller.EditModel.PercentMarge = __value));
                                        itemBuilder.AddComponentParameter(165, "ValueExpression", (Expression<Func<decimal>>)(() => Controller.EditModel.PercentMarge));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(167);
                                    itemsBuilder.AddComponentParameter(168, "Caption", Controller.BuscarTrad("Dec. arrodoniment"));
                                    itemsBuilder.AddComponentParameter(169, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(170, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // An integer editor for DecimalsArrodoniment. No minimum
                                        // or maximum is passed here, so any range limit has to
                                        // come from the editor's own defaults or from the
                                        // validator.
                                        itemBuilder.OpenComponent<AdsSpinEdit<int>>(171);
                                        itemBuilder.AddComponentParameter(172, "name", "decimalsarrodoniment_spinedit");
                                        itemBuilder.AddComponentParameter(173, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.AddComponentParameter(174, "Value", Controller.EditModel.DecimalsArrodoniment);
                                        itemBuilder.AddComponentParameter(175, "ValueChanged", EventCallback.Factory.Create<int>(this, __value => Controller.EditModel.DecimalsArrodoniment = __value));
                                        itemBuilder.AddComponentParameter(176, "ValueExpression", (Expression<Func<int>>)(() => Controller.EditModel.DecimalsArrodoniment));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(178);
                                    itemsBuilder.AddComponentParameter(179, "Caption", Controller.BuscarTrad("Dte. unitat"));
                                    itemsBuilder.AddComponentParameter(180, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(181, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // A decimal editor for DescompteUnit, bound the same way
                                        // as the percentage fields around it.
                                        itemBuilder.OpenComponent<AdsSpinEdit<decimal>>(182);
                                        itemBuilder.AddComponentParameter(183, "name", "descompteunitat_spinedit");
                                        itemBuilder.AddComponentParameter(184, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.AddComponentParameter(185, "Value", Controller.EditModel.DescompteUnit);
                                        itemBuilder.AddComponentParameter(186, "ValueChanged", EventCallback.Factory.Create<decimal>(this, __value => Controller.EditModel.DescompteUnit = __value));
                                        itemBuilder.AddComponentParameter(187, "ValueExpression", (Expression<Func<decimal>>)(() => Controller.EditModel.DescompteUnit));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(189);
                                    itemsBuilder.AddComponentParameter(190, "Caption", Controller.BuscarTrad("% dte. 1"));
                                    itemsBuilder.AddComponentParameter(191, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(192, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // PercentDescompte1 and PercentDescompte2, edited in the
                                        // next item, are separate model properties. Each has its
                                        // own editor, and neither is derived from the other in
                                        // this code.
                                        itemBuilder.OpenComponent<AdsSpinEdit<decimal>>(193);
                                        itemBuilder.AddComponentParameter(194, "name", "percentdte1_spinedit");
                                        itemBuilder.AddComponentParameter(195, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.AddComponentParameter(196, "Value", Controller.EditModel.PercentDescompte1);
                                        itemBuilder.AddComponentParameter(197, "ValueChanged", EventCallback.Factory.Create<decimal>(this, __value => Controller.EditModel.PercentDescompte1 = __value));
                                        itemBuilder.AddComponentParameter(198, "ValueExpression", (Expression<Func<decimal>>)(() => Controller.EditModel.PercentDescompte1));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(200);
                                    itemsBuilder.AddComponentParameter(201, "Caption", Controller.BuscarTrad("% dte. 2"));
                                    itemsBuilder.AddComponentParameter(202, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(203, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        itemBuilder.OpenComponent<AdsSpinEdit<decimal>>(204);
                                        itemBuilder.AddComponentParameter(205, "name", "percentdte2_spinedit");
                                        itemBuilder.AddComponentParameter(206, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.AddComponentParameter(207, "Value", Controller.EditModel.PercentDescompte2);
                                        itemBuilder.AddComponentParameter(208, "ValueChanged", EventCallback.Factory.Create<decimal>(this, __value => Controller.EditModel.PercentDescompte2 = __value));
                                        itemBuilder.AddComponentParameter(209, "ValueExpression", (Expression<Func<decimal>>)(() => Controller.EditModel.PercentDescompte2));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(211);
                                    itemsBuilder.AddComponentParameter(212, "Caption", Controller.BuscarTrad("% comis."));
                                    itemsBuilder.AddComponentParameter(213, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(214, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // A decimal editor for PercentComisio, under the same
                                        // read-only rule as its neighbours.
                                        itemBuilder.OpenComponent<AdsSpinEdit<decimal>>(215);
                                        itemBuilder.AddComponentParameter(216, "name", "percentcomis_spinedit");
                                        itemBuilder.AddComponentParameter(217, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.AddComponentParameter(218, "Value", Controller.EditModel.PercentComisio);
                                        itemBuilder.AddComponentParameter(219, "ValueChanged", EventCallback.Factory.Create<decimal>(this, __value => Controller.EditModel.PercentComisio = __value));
                                        itemBuilder.AddComponentParameter(220, "ValueExpression", (Expression<Func<decimal>>)(() => Controller.EditModel.PercentComisio));
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(222);
                                    itemsBuilder.AddComponentParameter(223, "Caption", Controller.BuscarTrad("Bloq. marge"));
                                    itemsBuilder.AddComponentParameter(224, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(225, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // This combo and the Llistar combo take the same
                                        // SNEnumDataSource and the same
                                        // OnDropDownSNVisibleChangedAsync handler. The handler
                                        // receives only the open or closed flag, so it cannot tell
                                        // which of the two combos raised it. TextFieldName selects
                                        // the SNTypeWrapper property named DisplayText as the
                                        // shown text.
                                        itemBuilder.OpenComponent<AdsComboBox<SNTypeWrapper, SNTypeWrapper>>(226);
                                        itemBuilder.AddComponentParameter(227, "name", "marge_combobox");
                                        itemBuilder.AddComponentParameter(228, "Data", Controller.SNEnumDataSource);
                                        itemBuilder.AddComponentParameter(229, "TextFieldName", "DisplayText");
                                        itemBuilder.AddComponentParameter(230, "DropDownVisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Controller.OnDropDownSNVisibleChangedAsync(value)));
                                        // The selected SNTypeWrapper object is written to
                                        // EditModel.Marge. ReadOnly is passed after the binding
                                        // here, but parameter order has no effect on the result.
                                        itemBuilder.AddComponentParameter(231, "Value", Controller.EditModel.Marge);
                                        itemBuilder.AddComponentParameter(232, "ValueChanged", EventCallback.Factory.Create<SNTypeWrapper>(this, __value => Controller.EditModel.Marge = __value));
                                        itemBuilder.AddComponentParameter(233, "ValueExpression", (Expression<Func<SNTypeWrapper>>)(() => Controller.EditModel.Marge));
                                        itemBuilder.AddComponentParameter(234, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();

                                    itemsBuilder.OpenComponent<AdsFormLayoutItem>(235);
                                    itemsBuilder.AddComponentParameter(236, "Caption", Controller.BuscarTrad("Llistar"));
                                    itemsBuilder.AddComponentParameter(237, "ColSpanMd", 1);
                                    itemsBuilder.AddAttribute(238, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                                    {
                                        // This combo repeats the Marge setup but binds
                                        // EditModel.Llistar, so the two fields share their options
                                        // while holding separate values.
                                        itemBuilder.OpenComponent<AdsComboBox<SNTypeWrapper, SNTypeWrapper>>(239);
                                        itemBuilder.AddComponentParameter(240, "name", "llistar_combobox");
                                        itemBuilder.AddComponentParameter(241, "Data", Controller.SNEnumDataSource);
                                        itemBuilder.AddComponentParameter(242, "TextFieldName", "DisplayText");
                                        itemBuilder.AddComponentParameter(243, "DropDownVisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Controller.OnDropDownSNVisibleChangedAsync(value)));
                                        itemBuilder.AddComponentParameter(244, "Value", Controller.EditModel.Llistar);
                                        itemBuilder.AddComponentParameter(245, "ValueChanged", EventCallback.Factory.Create<SNTypeWrapper>(this, __value => Controller.EditModel.Llistar = __value));
                                        itemBuilder.AddComponentParameter(246, "ValueExpression", (Expression<Func<SNTypeWrapper>>)(() => Controller.EditModel.Llistar));
                                        itemBuilder.AddComponentParameter(247, "ReadOnly", Controller.GetIsFormReadOnly());
                                        itemBuilder.CloseComponent();
                                    }));
                                    itemsBuilder.CloseComponent();
                                }));
                                tabBuilder.CloseComponent();
                            }));
                            tabsBuilder.CloseComponent();

                            // The Articles tab is hidden whenever GetDependentTabsVisible returns
                            // false. Its Id is a fixed literal.
                            tabsBuilder.OpenComponent<DxFormLayoutTabPage>(248);
                            tabsBuilder.AddComponentParameter(249, "Id", "tarifa-articles-tab");
                            tabsBuilder.AddComponentParameter(250, "Visible", Controller.GetDependentTabsVisible());
                            tabsBuilder.AddComponentParameter(251, "Caption", Controller.BuscarTrad("Articles"));
                            tabsBuilder.AddComponentParameter(252, "ColSpanMd", 12);
                            tabsBuilder.AddAttribute(253, "ChildContent", (RenderFragment)(tabBuilder =>
                            {
                                // The grid is handed Controller.RootModel rather than EditModel.
                                // Because tabs render on demand, it is created only after this tab
                                // has been activated once.
                                tabBuilder.OpenComponent<TarifaArticleGrid>(254);
                                tabBuilder.AddComponentParameter(255, "RootModel", Controller.RootModel);
                                tabBuilder.CloseComponent();
                            }));
                            tabsBuilder.CloseComponent();
                        }));
                        layoutBuilder.CloseComponent();
                    }));
                    formBuilder.CloseComponent();
                }));
                loadingBuilder.CloseComponent();
            }));
            __builder.CloseComponent();

            // The close popup is rendered outside the loading panel, so its display does not
            // depend on IsLoadingForm. Visible is recomputed from GetTancarPopupVisible on each
            // render. The primary answer goes to OnAcceptTancarAsync and the secondary answer to
            // OnRejectTancarAsync, and each receives the bool that the popup passes.
            __builder.OpenComponent<AdsMessagePopup>(256);
            __builder.AddComponentParameter(257, "Visible", Controller.GetTancarPopupVisible());
            __builder.AddComponentParameter(258, "HeaderText", Controller.BuscarTrad("Tancar"));
            __builder.AddComponentParameter(259, "BodyText", Controller.BuscarTrad("Hi han canvis sense guardar, està segur que vol sortir?"));
            __builder.AddComponentParameter(260, "PrimaryText", Controller.BuscarTrad("Si"));
            __builder.AddComponentParameter(261, "SecondaryText", Controller.BuscarTrad("No"));
            __builder.AddComponentParameter(262, "OnClickPrimary", EventCallback.Factory.Create<bool>(this, Controller.OnAcceptTancarAsync));
            __builder.AddComponentParameter(263, "OnClickSecondary", EventCallback.Factory.Create<bool>(this, Controller.OnRejectTancarAsync));
            __builder.CloseComponent();

            // The delete popup follows the same pattern. Visible comes from the
            // MostrarEliminarModelPopupVisible property, and the answers go to
            // OnAcceptEliminarModelAsync or OnRejectEliminarModelAsync.
            __builder.OpenComponent<AdsDeleteMessagePopup>(264);
            __builder.AddComponentParameter(265, "Visible", Controller.MostrarEliminarModelPopupVisible);
            __builder.AddComponentParameter(266, "HeaderText", Controller.BuscarTrad("Eliminar"));
            __builder.AddComponentParameter(267, "BodyText", Controller.BuscarTrad("Vol eliminar aquest registre?"));
            __builder.AddComponentParameter(268, "PrimaryText", Controller.BuscarTrad("Si"));
            __builder.AddComponentParameter(269, "SecondaryText", Controller.BuscarTrad("No"));
            __builder.AddComponentParameter(270, "OnClickPrimary", EventCallback.Factory.Create<bool>(this, Controller.OnAcceptEliminarModelAsync));
            __builder.AddComponentParameter(271, "OnClickSecondary", EventCallback.Factory.Create<bool>(this, Controller.OnRejectEliminarModelAsync));
            __builder.CloseComponent();
        }
    }
}
