/*
 * Rejects negative values in an article's tariff update request. Price, margin percentage, unit
 * discount, both discount percentages and commission percentage each have their own rule, so one
 * request can report several failures at once. Each message is looked up through the injected
 * localizer, with the Catalan text as the key, only when its rule fails.
 */
using Microsoft.Extensions.Localization;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using FluentValidation;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Validators.TarifaArticles
{
    public class ModificarTarifaArticleReqValidator : AbstractValidator<ModificarTarifaArticleReq>
    {
        public ModificarTarifaArticleReqValidator(IStringLocalizer<TarifesTranslation> localizer)
        {
            // Zero is allowed and only values below it fail: 0 passes, while -1 fails with the
            // localized message.
            RuleFor(request => request.Preu).GreaterThanOrEqualTo(0).WithMessage(x => localizer["Valor inferior a 0!"]);
            RuleFor(request => request.PercentMarge).GreaterThanOrEqualTo(0).WithMessage(x => localizer["Valor inferior a 0!"]);
            RuleFor(request => request.DescompteUnit).GreaterThanOrEqualTo(0).WithMessage(x => localizer["Valor inferior a 0!"]);
            RuleFor(request => request.PercentDescompte1).GreaterThanOrEqualTo(0).WithMessage(x => localizer["Valor inferior a 0!"]);
            RuleFor(request => request.PercentDescompte2).GreaterThanOrEqualTo(0).WithMessage(x => localizer["Valor inferior a 0!"]);
            RuleFor(request => request.PercentComisio).GreaterThanOrEqualTo(0).WithMessage(x => localizer["Valor inferior a 0!"]);
        }
    }
}
