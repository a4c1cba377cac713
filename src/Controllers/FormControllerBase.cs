using AutoMapper;
using Blazored.Toast.Services;
using Microsoft.Extensions.Localization;
using MyApp.Application.Infrastructure.Models;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Enums;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Controllers;

/// <summary>
/// What the price-list forms share: the model and whether it changed since it was loaded or saved,
/// the validation flyout, the yes/no combos, the groups toggle and the close question.
/// </summary>
public abstract class FormControllerBase<TModel> : IGuardarFormController where TModel : BaseModel
{
    private bool _tancarPopupVisible;

    protected FormControllerBase(IMediator mediator, IMapper mapper, IStringLocalizer<TarifesTranslation> trad, IToastService toast)
    {
        Mediator = mediator;
        Mapper = mapper;
        Trad = trad;
        Toast = toast;
        SNEnumDataSource = SNTypeWrappers.Translated(trad);
    }

    protected IMediator Mediator { get; }
    protected IMapper Mapper { get; }
    protected IStringLocalizer<TarifesTranslation> Trad { get; }
    protected IToastService Toast { get; }

    public TModel? EditModel { get; private set; }
    public FormAction FormAction { get; protected set; }
    public bool HasChanges { get; private set; }
    public bool IsLoadingForm { get; protected set; }
    public int ActiveTabIndex { get; set; }
    public bool GroupsHeaderVisible { get; private set; } = true;
    public List<SNTypeWrapper> SNEnumDataSource { get; }
    public bool IsValidationFlyoutButtonVisible { get; private set; }
    public bool IsValidationFlyoutOpen { get; private set; }

    public string BuscarTrad(string key) => Trad[key];

    protected void SetEditModel(TModel model)
    {
        EditModel = model;
        HasChanges = false;
        model.PropertyChanged += (_, _) => HasChanges = true;
    }

    /// <summary>Once stored, the model counts as unchanged and the errors button hides.</summary>
    protected void MarkSaved()
    {
        HasChanges = false;
        IsValidationFlyoutButtonVisible = false;
        IsValidationFlyoutOpen = false;
    }

    public abstract Task HandleValidSubmitAsync();

    public Task HandleInvalidSubmitAsync()
    {
        IsValidationFlyoutButtonVisible = true;
        IsValidationFlyoutOpen = true;
        return Task.CompletedTask;
    }

    public void CanviarEstatValidationFlyout() => IsValidationFlyoutOpen = !IsValidationFlyoutOpen;

    public void TancarValidationFlyout() => IsValidationFlyoutOpen = false;

    /// <summary>A new or copied model can be stored as it is; a stored one once it changes.</summary>
    public bool GetCanSave() => HasChanges || FormAction != FormAction.Update;

    public void CanviarEstatGroups() => GroupsHeaderVisible = !GroupsHeaderVisible;

    /// <summary>The yes/no list is built with the controller, so opening its combo loads nothing.</summary>
    public Task OnDropDownSNVisibleChangedAsync(bool visible) => Task.CompletedTask;

    public bool GetTancarPopupVisible() => _tancarPopupVisible;

    /// <summary>With unsaved changes, asks before closing; without them, closes at once.</summary>
    public async Task TancarFormAsync()
    {
        if (HasChanges)
            _tancarPopupVisible = true;
        else
            await CloseFormAsync();
    }

    public async Task OnAcceptTancarAsync()
    {
        _tancarPopupVisible = false;
        await CloseFormAsync();
    }

    public Task OnRejectTancarAsync()
    {
        _tancarPopupVisible = false;
        return Task.CompletedTask;
    }

    protected abstract Task CloseFormAsync();
}
