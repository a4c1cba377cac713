using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Models;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

/// <summary>Query that loads a price list by its id as the model of a copy.</summary>
public record ObtenirTarifaClonarReq : IRequest<Result<TarifaModel>>
{
    public Guid Id { get; init; }
}
