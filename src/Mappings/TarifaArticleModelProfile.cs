/*
 * AutoMapper profile that maps the TarifaArticle entity to TarifaArticleModel, and maps that model
 * onward to the ModificarTarifaArticleReq request.
 */
using AutoMapper;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Mappings;

public class TarifaArticleModelProfile : Profile
{
    public TarifaArticleModelProfile()
    {
        CreateMap<TarifaArticle, TarifaArticleModel>();
        CreateMap<TarifaArticleModel, ModificarTarifaArticleReq>();
    }
}
