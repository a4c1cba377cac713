/*
 * Checks a request to change a tariff. The company and tariff codes must be positive and the new
 * name must be non-blank and at most 30 characters. Unlike creation, no currency rule is applied.
 */
using Microsoft.Extensions.Localization;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using FluentValidation;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Validators.Tarifes
{
    public class ModificarTarifaReqValidator : AbstractValidator<ModificarTarifaReq>
    {
        public ModificarTarifaReqValidator(IStringLocalizer<TarifesTranslation> localizer)
        {
            RuleFor(request => request.CodiEmpresa).GreaterThan(0).WithMessage(x => localizer["Empresa és un camp obligatori!"]);
            RuleFor(request => request.CodiTarifa).GreaterThan(0).WithMessage(x => localizer["Tarifa és un camp obligatori!"]);
            // Same name rules and message keys as on creation, so both requests report identical
            // errors.
            RuleFor(request => request.NomTarifa).Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(x => localizer["Nom tarifa és un camp obligatori!"])
                .MaximumLength(30).WithMessage(x=> localizer["Màxim 30 caràcters"]);
        }
    }
}
