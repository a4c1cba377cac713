/*
 * Checks a request to delete a tariff, requiring positive company and tariff codes and giving a
 * separate localized message for each one that is missing.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;

namespace MyApp.Tarifes.StdFormPlugin.Validators.Tarifes
{
    public class EliminarTarifaReqValidator : AbstractValidator<EliminarTarifaReq>
    {
        public EliminarTarifaReqValidator(IStringLocalizer<TarifesTranslation> localizer)
        {
            // GreaterThan(0) rejects 0 as well as negatives.
            RuleFor(request => request.CodiEmpresa).GreaterThan(0).WithMessage(x => localizer["Empresa és un camp obligatori!"]);
            RuleFor(request => request.CodiTarifa).GreaterThan(0).WithMessage(x => localizer["Tarifa és un camp obligatori!"]);
        }
    }
}
