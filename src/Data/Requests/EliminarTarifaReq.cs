/*
 * Immutable request holding only CodiEmpresa and CodiTarifa. It is answered through IRequest with
 * a Result wrapping EliminarTarifaRes.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Wrapper;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;

namespace MyApp.Tarifes.StdFormPlugin.Data.Requests;

public record EliminarTarifaReq : IRequest<Result<EliminarTarifaRes>>, IFeatureReq
{
    public int CodiEmpresa { get; init; }
    public int CodiTarifa { get; init; }
}
