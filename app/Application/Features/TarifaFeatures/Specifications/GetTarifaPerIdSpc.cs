/*
 * Builds the filter that selects one price list by its surrogate Guid Id.
 */
using System.Linq.Expressions;
using MyApp.Domain.Entities;

namespace MyApp.Application.Features.TarifaFeatures.Specifications;

public class GetTarifaPerIdSpc(Guid id)
{
    public Expression<Func<Tarifa, bool>> ToExpression() => tarifa => tarifa.Id == id;
}
