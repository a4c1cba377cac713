/*
 * Runs the price-list form in three modes. Create builds an empty model for the user's company,
 * while Clone and Update load one by id through different queries. Saving a created or cloned list
 * sends a create request and then switches the form to update mode with the returned id and code,
 * which enables deleting and the dependent tabs. Deleting asks first and, on success, navigates to
 * the root page, just as closing does.
 */
using AutoMapper;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Common.Enums;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Controllers;

/// <summary>The price-list form: creates, edits, copies and deletes a price list of the user's company.</summary>
public class TarifaFormController : FormControllerBase<TarifaModel>
{
    private readonly NavigationManager _navigationManager;
    private readonly AuthenticationStateProvider _authenticationStateProvider;
    /// <summary>
    /// Set only after the full currency list loads successfully, so a failed load is tried again
    /// the next time the combo opens.
    /// </summary>
    private bool _monedesLoaded;

    public TarifaFormController(IMediator mediator, IMapper mapper, IStringLocalizer<TarifesTranslation> trad, IToastService toast,
                                NavigationManager navigationManager, AuthenticationStateProvider authenticationStateProvider)
        : base(mediator, mapper, trad, toast)
    {
        _navigationManager = navigationManager;
        _authenticationStateProvider = authenticationStateProvider;
    }

    /// <summary>The stored list whose articles the Articles tab shows.</summary>
    public TarifaRootModel? RootModel { get; private set; }
    public List<MonedaMinimalRes> MonedesDataSource { get; private set; } = new();
    public bool MostrarEliminarModelPopupVisible { get; private set; }
    public bool IsEliminarModelButtonEnabled => FormAction == FormAction.Update;

    public async Task InitializeAsync(Guid id, FormAction formAction)
    {
        FormAction = formAction;
        if (formAction == FormAction.Create)
        {
            // Only the company claim is read here. A missing or unparseable claim gives company 0.
            var user = (await _authenticationStateProvider.GetAuthenticationStateAsync()).User;
            SetEditModel(new TarifaModel { CodiEmpresa = user.GetCodiEmpresa() });
            return;
        }

        IsLoadingForm = true;
        // Clone and Update differ only in the query they send. Both return a result holding a
        // TarifaModel, which is handled the same way below.
        var result = formAction == FormAction.Clone
            ? await Mediator.Send(new ObtenirTarifaClonarReq { Id = id })
            : await Mediator.Send(new ObtenirTarifaModificarReq { Id = id });
        IsLoadingForm = false;
        if (!Toast.ShowResult(result))
            return;
        if (result.Data is null)
        {
            Toast.ShowError(BuscarTrad("El registre no existeix!"));
            return;
        }

        SetEditModel(result.Data);
        // Until the combo is opened, the loaded list's own currency is all it holds.
        if (result.Data.Moneda is not null)
            MonedesDataSource = [result.Data.Moneda];
        // RootModel is set for any loaded list, so the Articles tab has keys to query. In Create
        // mode it stays null until the first successful save.
        SetRootModel();
    }

    /// <summary>
    /// The Update title appends the code and name. Both are blank while EditModel is null.
    /// </summary>
    public string SetejaToolbarTitle() => FormAction switch
    {
        FormAction.Create => BuscarTrad("Alta tarifa"),
        FormAction.Clone => BuscarTrad("Clonar tarifa"),
        _ => $"{BuscarTrad("Modificar tarifa")} {EditModel?.CodiTarifa} - {EditModel?.NomTarifa}"
    };

    public bool GetIsFormReadOnly() => IsLoadingForm;

    /// <summary>The currency is chosen when the list is created; the change request has no currency rule.</summary>
    public bool GetIsCodiReadOnly() => FormAction == FormAction.Update;

    public bool GetDependentTabsVisible() => FormAction == FormAction.Update;

    public async Task OnDropDownMonedaVisibleChangedAsync(bool visible)
    {
        // Closing the combo sends no query, and neither does reopening it after a successful load.
        if (!visible || _monedesLoaded)
            return;
        var result = await Mediator.Send(new ObtenirMonedesReq());
        if (Toast.ShowResult(result))
        {
            MonedesDataSource = result.Data!;
            _monedesLoaded = true;
        }
    }

    public override async Task HandleValidSubmitAsync()
    {
        // An update stays in update mode. Only a successful change marks the model saved, so after
        // a failure HasChanges stays true and saving is still allowed.
        if (FormAction == FormAction.Update)
        {
            if (Toast.ShowResult(await Mediator.Send(Mapper.Map<ModificarTarifaReq>(EditModel)), BuscarTrad("Registre guardat correctament")))
                MarkSaved();
            return;
        }

        var result = await Mediator.Send(Mapper.Map<AltaTarifaReq>(EditModel));
        if (!Toast.ShowResult(result, BuscarTrad("Registre guardat correctament")))
            return;
        // The form goes on with the stored list, as an update.
        EditModel!.Id = result.Data!.Id;
        // The code comes from the create response, so the RootModel built next points at the
        // stored list.
        EditModel.CodiTarifa = result.Data.CodiTarifa;
        FormAction = FormAction.Update;
        SetRootModel();
        // Called last, so no change notification from the Id and code writes above can leave
        // HasChanges set.
        MarkSaved();
    }

    public Task EliminarModelAsync()
    {
        MostrarEliminarModelPopupVisible = true;
        return Task.CompletedTask;
    }

    public async Task OnAcceptEliminarModelAsync()
    {
        MostrarEliminarModelPopupVisible = false;
        // The list is deleted by company and code, not by Id.
        var result = await Mediator.Send(new EliminarTarifaReq { CodiEmpresa = EditModel!.CodiEmpresa, CodiTarifa = EditModel.CodiTarifa });
        if (Toast.ShowResult(result, BuscarTrad("Registre eliminat correctament")))
            await CloseFormAsync();
    }

    public Task OnRejectEliminarModelAsync()
    {
        MostrarEliminarModelPopupVisible = false;
        return Task.CompletedTask;
    }

    protected override Task CloseFormAsync()
    {
        _navigationManager.NavigateTo("/");
        return Task.CompletedTask;
    }

    /// <summary>
    /// Reads EditModel's current keys, so it must run after SetEditModel or after the code is
    /// assigned on create.
    /// </summary>
    private void SetRootModel() =>
        RootModel = new TarifaRootModel { PkeysDto = new TarifaPkeysReq { CodiEmpresa = EditModel!.CodiEmpresa, CodiTarifa = EditModel.CodiTarifa } };
}
