using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Common.Wrapper;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

/// <summary>Query for the currencies the price-list form offers.</summary>
public record ObtenirMonedesReq : IRequest<Result<List<MonedaMinimalRes>>>;
