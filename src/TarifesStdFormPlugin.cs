/*
 * Registers the plug-in's services: the MediatR handlers, AutoMapper maps and FluentValidation
 * validators found in this assembly, then the projection, the controllers, the grid page state and
 * toasts.
 */
using Blazored.Toast;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Domain.Entities;
using MyApp.Tarifes.StdFormPlugin.Controllers;
using MyApp.Tarifes.StdFormPlugin.Data.Projections;
using MyApp.Tarifes.StdFormPlugin.Data.Requests;
using MyApp.Tarifes.StdSharedPlugin.State;

namespace MyApp.Tarifes.StdFormPlugin;

/// <summary>The plug-in's start, called by the host, which also adds this assembly to its router.</summary>
public static class TarifesStdFormPlugin
{
    public static IServiceCollection AddTarifesStdFormPlugin(this IServiceCollection services)
    {
        var assembly = typeof(TarifesStdFormPlugin).Assembly;
        // Scanning the assembly is what lets IMediator.Send reach handlers such as this plug-in's
        // query handlers.
        services.AddMediatR(cfg => cfg.RegisterServicesFromAssembly(assembly));
        services.AddAutoMapper(cfg =>
        {
            // The request maps copy form fields onto Tarifa and TarifaArticle entities. The
            // assembly passed after the lambda is also scanned for AutoMapper profiles.
            cfg.CreateMap<Moneda, MonedaMinimalRes>();
            cfg.CreateMap<AltaTarifaReq, Tarifa>();
            cfg.CreateMap<ModificarTarifaReq, Tarifa>();
            cfg.CreateMap<ModificarTarifaArticleReq, TarifaArticle>();
        }, assembly);
        services.AddValidatorsFromAssembly(assembly);
        services.AddTransient<ITarifaArticleTabularProj, TarifaArticleTabularProj>();
        services.AddTransient<TarifaFormController>();
        services.AddTransient<TarifaArticleFormController>();
        services.AddTransient<TarifaArticleGridController>();
        services.AddTransient<TarifaArticleGridTabFragmentForArticleController>();
        // Scoped, unlike the transient controllers, so components within one DI scope share the
        // same grid page state.
        services.AddScoped<ITarifaGridPageState, TarifaGridPageState>();
        services.AddBlazoredToast();
        return services;
    }
}
