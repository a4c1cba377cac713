// Replacement for Blazored.FluentValidation's FluentValidationValidator (not served by any registry
// here), written from its callers: it validates the cascading EditContext's model with the
// IValidator<model type> registered in DI, on submit and on each field change, and puts each
// failure on the field it names. With no validator registered it adds no messages.
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Blazored.FluentValidation;

public class FluentValidationValidator : ComponentBase, IDisposable
{
    private EditContext? attached;
    private ValidationMessageStore? messages;
    private IValidator? validator;

    [CascadingParameter] public EditContext EditContext { get; set; } = default!;
    [Inject] public IServiceProvider ServiceProvider { get; set; } = default!;

    /// <summary>Validators are only taken from DI; assembly scanning is not offered.</summary>
    [Parameter] public bool DisableAssemblyScanning { get; set; }

    protected override void OnParametersSet()
    {
        if (ReferenceEquals(attached, EditContext))
            return;
        Dispose();
        attached = EditContext;
        messages = new ValidationMessageStore(EditContext);
        validator = ServiceProvider.GetService(typeof(IValidator<>).MakeGenericType(EditContext.Model.GetType())) as IValidator;
        EditContext.OnValidationRequested += OnValidationRequested;
        EditContext.OnFieldChanged += OnFieldChanged;
    }

    private void OnValidationRequested(object? sender, ValidationRequestedEventArgs e)
    {
        messages!.Clear();
        Validate(_ => true);
    }

    private void OnFieldChanged(object? sender, FieldChangedEventArgs e)
    {
        messages!.Clear(e.FieldIdentifier);
        Validate(field => field.Equals(e.FieldIdentifier));
    }

    private void Validate(Func<FieldIdentifier, bool> include)
    {
        if (validator == null)
            return;
        var result = validator.Validate(new ValidationContext<object>(attached!.Model));
        foreach (var failure in result.Errors)
        {
            var field = attached.Field(failure.PropertyName);
            if (include(field))
                messages!.Add(field, failure.ErrorMessage);
        }
        attached.NotifyValidationStateChanged();
    }

    public void Dispose()
    {
        if (attached == null)
            return;
        attached.OnValidationRequested -= OnValidationRequested;
        attached.OnFieldChanged -= OnFieldChanged;
        messages!.Clear();
    }
}
