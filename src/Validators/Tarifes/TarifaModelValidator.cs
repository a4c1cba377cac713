/*
 * Applies the name and currency rules of tariff creation to the tariff model itself, with the same
 * localized messages but no company or tariff code check.
 */
using Microsoft.Extensions.Localization;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using FluentValidation;
using MyApp.Tarifes.StdFormPlugin.Data.Models;

namespace MyApp.Tarifes.StdFormPlugin.Validators.Tarifes
{
    public class TarifaModelValidator : AbstractValidator<TarifaModel>
    {
        public TarifaModelValidator(IStringLocalizer<TarifesTranslation> localizer)
        {
            // A name of 30 characters passes, and 31 fails with the length message.
            RuleFor(request => request.NomTarifa).Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(x => localizer["Nom tarifa és un camp obligatori!"])
                .MaximumLength(30).WithMessage(x=> localizer["Màxim 30 caràcters"]);
            RuleFor(request => request.CodiMoneda).Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(x => localizer["Moneda és un camp obligatori!"]);
        }
    }
}
