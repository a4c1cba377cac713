/*
 * Fills the Articles tab of the price-list form with the lines of one price list. InitializeAsync
 * stores the root model before the base class loads, because LoadAsync reads the company and list
 * codes from it. Each row's three codes become the keys the edit popup loads by.
 */
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;
using MyApp.Tarifes.StdSharedPlugin.App.Translations;
using MyApp.Tarifes.StdSharedPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Controllers;

/// <summary>The Articles tab of the price-list form: the lines of its root price list.</summary>
public class TarifaArticleGridController(IMediator mediator, IStringLocalizer<TarifesTranslation> trad, IToastService toast,
                                         AuthenticationStateProvider authenticationStateProvider)
    : TarifaArticleGridControllerBase<ObtenirTarifaArticleTabularRes>(mediator, trad, toast, authenticationStateProvider)
{
    public Task InitializeAsync(TarifaRootModel rootModel)
    {
        // This must come first: the base InitializeAsync calls LoadAsync, which dereferences
        // RootModel.
        RootModel = rootModel;
        return InitializeAsync();
    }

    protected override Task<Result<IQueryable<ObtenirTarifaArticleTabularRes>>> LoadAsync() =>
        Mediator.Send(new ObtenirTarifaArticlesTabularReq { CodiEmpresa = RootModel!.PkeysDto.CodiEmpresa, CodiTarifa = RootModel.PkeysDto.CodiTarifa });

    protected override TarifaArticlePkeysReq GetPkeys(ObtenirTarifaArticleTabularRes row) =>
        new() { CodiEmpresa = row.CodiEmpresa, CodiTarifa = row.CodiTarifa, CodiArticle = row.CodiArticle };
}
