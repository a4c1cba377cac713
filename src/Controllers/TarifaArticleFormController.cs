/*
 * Runs the popup that edits one article line of a price list. InitializeAsync shows the popup,
 * loads the line by its three codes through the mediator and passes it to the base class to track
 * changes. A valid submit sends the mapped model as a change request and, on success, marks it
 * saved and closes. Every close, from a button or from the popup itself, hides the popup and
 * invokes the callback the caller passed in.
 */
using AutoMapper;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Enums;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Controllers;

/// <summary>The popup that edits an article's line of a price list.</summary>
public class TarifaArticleFormController : FormControllerBase<TarifaArticleModel>, IPopupController
{
    private EventCallback _onFormIsClosing;
    private bool _popupVisible;

    public TarifaArticleFormController(IMediator mediator, IMapper mapper, IStringLocalizer<TarifesTranslation> trad, IToastService toast)
        : base(mediator, mapper, trad, toast)
    {
    }

    /// <summary>The format of the amounts: the price and the unit discount.</summary>
    public string DecimalsPreuMask => "n2";

    public async Task InitializeAsync(TarifaArticlePkeysReq pkeys, FormAction popupFormAction, EventCallback onFormIsClosing)
    {
        FormAction = popupFormAction;
        _onFormIsClosing = onFormIsClosing;
        _popupVisible = true;

        IsLoadingForm = true;
        var result = await Mediator.Send(new ObtenirTarifaArticleModificarReq
        {
            CodiEmpresa = pkeys.CodiEmpresa, CodiTarifa = pkeys.CodiTarifa, CodiArticle = pkeys.CodiArticle
        });
        IsLoadingForm = false;
        // A failed query has already been shown as toasts. A success with no data means the line
        // was not found, and no model is set.
        if (!Toast.ShowResult(result))
            return;
        if (result.Data is null)
            Toast.ShowError(BuscarTrad("El registre no existeix!"));
        else
            SetEditModel(result.Data);
    }

    public bool GetPopupVisible() => _popupVisible;

    /// <summary>The popup's own close: with unsaved changes it is cancelled and the close question asked.</summary>
    public async Task PopupClosingAsync(PopupClosingEventArgs e)
    {
        // The close is cancelled only when there are unsaved changes, which keeps the popup open
        // while TancarFormAsync asks the close question. Without changes, TancarFormAsync closes
        // at once.
        e.Cancel = HasChanges;
        await TancarFormAsync();
    }

    public override async Task HandleValidSubmitAsync()
    {
        var result = await Mediator.Send(Mapper.Map<ModificarTarifaArticleReq>(EditModel));
        if (!Toast.ShowResult(result, BuscarTrad("Registre guardat correctament")))
            return;
        MarkSaved();
        await CloseFormAsync();
    }

    protected override async Task CloseFormAsync()
    {
        _popupVisible = false;
        await _onFormIsClosing.InvokeAsync();
    }
}
