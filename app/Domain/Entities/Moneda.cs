/*
 * A currency, keyed by its code rather than by a Guid.
 */
namespace MyApp.Domain.Entities;

public class Moneda
{
    public string CodiMoneda { get; set; } = string.Empty;
    public string NomMoneda { get; set; } = string.Empty;
}
