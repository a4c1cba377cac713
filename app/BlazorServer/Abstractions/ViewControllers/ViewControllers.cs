using DevExpress.Blazor;
using MyApp.Common.Enums;

namespace MyApp.BlazorServer.Abstractions.ViewControllers;

/// <summary>What a grid component reads of its controller.</summary>
public interface IBaseGridController
{
    bool IsLoadingGrid { get; }
    string BuscarTrad(string key);
    object DataSource { get; }
    IReadOnlyList<string> KeyFieldNames { get; }
    IGrid? GridRef { get; set; }
}

/// <summary>A grid whose rows are edited.</summary>
public interface IModificarGridController
{
    bool CanModificarRecord();
    Task ModificarModelAsync(object dataItem);
}

/// <summary>A grid whose rows are edited in a popup form of type TPopup opened with keys of type TKey.</summary>
public interface IModificarGridController<TKey, TPopup> : IModificarGridController
{
}

/// <summary>A component that shows a popup form.</summary>
public interface IShowPopupFormController
{
    bool ShowPopupForm { get; }
    FormAction PopupFormAction { get; }
    Task PopupFormIsClosedAsync();
}

public interface IShowPopupFormController<TKey, TPopup> : IShowPopupFormController
{
}

/// <summary>A form shown in a popup.</summary>
public interface IPopupController
{
    bool GetPopupVisible();
    Task PopupClosingAsync(PopupClosingEventArgs e);
}

/// <summary>A form that saves its model and lists its validation errors in a flyout.</summary>
public interface IGuardarFormController
{
    Task HandleValidSubmitAsync();
    Task HandleInvalidSubmitAsync();
    void CanviarEstatValidationFlyout();
    void TancarValidationFlyout();
    bool IsValidationFlyoutButtonVisible { get; }
    bool IsValidationFlyoutOpen { get; }
    bool GetCanSave();
}
