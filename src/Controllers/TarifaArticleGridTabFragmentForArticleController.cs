/*
 * Fills an article's price-list tab with that article's line in each price list of the signed-in
 * user's company. InitializeAsync keeps the article's id for LoadAsync. LoadAsync takes the
 * company from the user, which the base class reads before it loads.
 */
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;
using MyApp.Tarifes.StdFormPlugin.Infrastructure;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using MyApp.Tarifes.StdSharedPlugin.Data.Lookups;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Controllers;

/// <summary>An article's price-list tab: the article's line in every price list of the user's company.</summary>
public class TarifaArticleGridTabFragmentForArticleController(IMediator mediator, IStringLocalizer<TarifesTranslation> trad, IToastService toast,
                                                              AuthenticationStateProvider authenticationStateProvider)
    : TarifaArticleGridControllerBase<ObtenirTarifaArticlesPerArticleFormTabTabularRes>(mediator, trad, toast, authenticationStateProvider),
      IModificarGridController<TarifaArticleFormKeyModel, TarifaArticleFormPopupModel>,
      IShowPopupFormController<TarifaArticleFormKeyModel, TarifaArticleFormPopupModel>
{
    private Guid _idArticle;

    public Task InitializeAsync(Guid idArticle)
    {
        _idArticle = idArticle;
        return InitializeAsync();
    }

    protected override Task<Result<IQueryable<ObtenirTarifaArticlesPerArticleFormTabTabularRes>>> LoadAsync() =>
        Mediator.Send(new ObtenirTarifaArticlesPerArticleFormTabTabularReq { CodiEmpresa = User.GetCodiEmpresa(), IdArticle = _idArticle });

    /// <summary>
    /// Each row carries its own list code, so editing opens that row's line in that row's list.
    /// </summary>
    protected override TarifaArticlePkeysReq GetPkeys(ObtenirTarifaArticlesPerArticleFormTabTabularRes row) =>
        new() { CodiEmpresa = row.CodiEmpresa, CodiTarifa = row.CodiTarifa, CodiArticle = row.CodiArticle };
}
