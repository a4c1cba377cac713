/*
 * An article of a company, referenced by price-list lines through its company and article codes.
 */
namespace MyApp.Domain.Entities;

public class Article
{
    public Guid Id { get; set; }
    public int CodiEmpresa { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
    public string NomArticle { get; set; } = string.Empty;
    public decimal UltimPreuCost { get; set; }
}
