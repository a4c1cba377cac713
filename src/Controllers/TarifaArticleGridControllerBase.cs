/*
 * Shared logic for grids that list article lines of price lists and edit one of them in a popup. A
 * subclass stores its own inputs and calls InitializeAsync, which reads the signed-in user and
 * then loads rows through the subclass's LoadAsync. Choosing a row to edit turns it into three
 * keys with GetPkeys, builds a root model for that row's list and shows the popup in update mode.
 * When the popup reports that it closed, the rows are loaded again.
 */
using System.Security.Claims;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Controllers;

/// <summary>
/// A grid of article lines of price lists: loads its rows, and edits the line of a row in the
/// TarifaArticleForm popup, with that row's price list as its root; when the popup closes, it reloads.
/// </summary>
public abstract class TarifaArticleGridControllerBase<TRow> : IBaseGridController, IModificarGridController, IShowPopupFormController
{
    private readonly IStringLocalizer<TarifesTranslation> _trad;
    private readonly IToastService _toast;
    private readonly AuthenticationStateProvider _authenticationStateProvider;

    protected TarifaArticleGridControllerBase(IMediator mediator, IStringLocalizer<TarifesTranslation> trad, IToastService toast,
                                              AuthenticationStateProvider authenticationStateProvider)
    {
        Mediator = mediator;
        _trad = trad;
        _toast = toast;
        _authenticationStateProvider = authenticationStateProvider;
    }

    protected IMediator Mediator { get; }
    /// <summary>
    /// Starts as an empty principal with no roles, so CanModificarRecord stays false until
    /// InitializeAsync reads the real user.
    /// </summary>
    protected ClaimsPrincipal User { get; private set; } = new();

    public bool IsLoadingGrid { get; private set; }
    /// <summary>
    /// Only a successful load replaces this. A failed load keeps the previous rows and shows its
    /// messages as toasts.
    /// </summary>
    public object DataSource { get; private set; } = Array.Empty<TRow>();
    public IReadOnlyList<string> KeyFieldNames { get; } = ["CodiEmpresa", "CodiTarifa", "CodiArticle"];
    public IGrid? GridRef { get; set; }
    public TarifaRootModel? RootModel { get; protected set; }
    public TarifaArticlePkeysReq? TarifaArticlePkeys { get; private set; }
    public bool ShowPopupForm { get; private set; }
    public FormAction PopupFormAction { get; private set; }

    public string BuscarTrad(string key) => _trad[key];

    public bool CanModificarRecord() => User.CanModificar();

    public Task ModificarModelAsync(object dataItem)
    {
        TarifaArticlePkeys = GetPkeys((TRow)dataItem);
        // The popup's root is the chosen row's own price list. In the per-article tab this list
        // can differ from row to row.
        RootModel = new TarifaRootModel
        {
            PkeysDto = new TarifaPkeysReq { CodiEmpresa = TarifaArticlePkeys.CodiEmpresa, CodiTarifa = TarifaArticlePkeys.CodiTarifa }
        };
        PopupFormAction = FormAction.Update;
        ShowPopupForm = true;
        return Task.CompletedTask;
    }

    public async Task PopupFormIsClosedAsync()
    {
        ShowPopupForm = false;
        await LoadGridAsync();
    }

    protected async Task InitializeAsync()
    {
        User = (await _authenticationStateProvider.GetAuthenticationStateAsync()).User;
        await LoadGridAsync();
    }

    private async Task LoadGridAsync()
    {
        IsLoadingGrid = true;
        var result = await LoadAsync();
        IsLoadingGrid = false;
        if (_toast.ShowResult(result))
            DataSource = result.Data!;
    }

    protected abstract Task<Result<IQueryable<TRow>>> LoadAsync();

    protected abstract TarifaArticlePkeysReq GetPkeys(TRow row);
}
