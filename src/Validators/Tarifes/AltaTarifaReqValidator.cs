/*
 * Checks a request to create a tariff. The company code must be positive, the tariff name must be
 * non-blank and at most 30 characters, and a currency code is required.
 */
using Microsoft.Extensions.Localization;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using FluentValidation;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Validators.Tarifes
{
    public class AltaTarifaReqValidator : AbstractValidator<AltaTarifaReq>
    {
        public AltaTarifaReqValidator(IStringLocalizer<TarifesTranslation> localizer)
        {
            RuleFor(request => request.CodiEmpresa).GreaterThan(0).WithMessage(x => localizer["Empresa és un camp obligatori!"]);
            // Null, empty and whitespace-only names all fail the Must check, while a non-blank
            // 31-character name fails only the length limit.
            RuleFor(request => request.NomTarifa).Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(x => localizer["Nom tarifa és un camp obligatori!"])
                .MaximumLength(30).WithMessage(x => localizer["Màxim 30 caràcters"]);
            RuleFor(request => request.CodiMoneda).Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(x => localizer["Moneda és un camp obligatori!"]);
        }
    }
}
