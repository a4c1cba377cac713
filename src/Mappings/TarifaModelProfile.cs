/*
 * AutoMapper profile that maps the Tarifa entity to TarifaModel, and maps TarifaModel onward to
 * both the AltaTarifaReq and ModificarTarifaReq requests.
 */
using AutoMapper;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Data.Models;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;

namespace MyApp.Tarifes.StdFormPlugin.Mappings;

public class TarifaModelProfile : Profile
{
    public TarifaModelProfile()
    {
        CreateMap<Tarifa, TarifaModel>();
        CreateMap<TarifaModel, AltaTarifaReq>();
        CreateMap<TarifaModel, ModificarTarifaReq>();
    }
}
