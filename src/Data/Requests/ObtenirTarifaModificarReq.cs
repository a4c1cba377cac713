using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Models;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

/// <summary>Query that loads a price list by its id for editing.</summary>
public record ObtenirTarifaModificarReq : IRequest<Result<TarifaModel>>
{
    public Guid Id { get; init; }
}
