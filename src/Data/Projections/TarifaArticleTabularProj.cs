/*
 * Builds by hand, with System.Linq.Expressions, a lambda that maps a TarifaArticle entity to an
 * ObtenirTarifaArticleTabularRes row. It copies the entity's own codes, price, margin, discount
 * and commission fields, and reads the description and last cost through its Article navigation.
 * Each target is bound through its setter accessor and each source through its getter accessor,
 * both found by name with reflection. The expression is returned uncompiled, so the caller chooses
 * whether to compile it or pass it to a query provider.
 */
using System.Linq.Expressions;
using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Tarifes.StdFormPlugin.Data.Responses;

namespace MyApp.Tarifes.StdFormPlugin.Data.Projections;

public class TarifaArticleTabularProj : ITarifaArticleTabularProj
{
    public async Task<Expression<Func<Domain.Entities.TarifaArticle, ObtenirTarifaArticleTabularRes>>>
        GetToDtoDataAsync(IDbCtxWrapper ctx)
    {
        // The await keeps the method async, while all the building below runs synchronously before
        // the task completes.
        await Task.CompletedTask;

        // The single lambda parameter. Every Property node below reads from this same instance,
        // and its name shows only in the expression's debug text.
        var dto = Expression.Parameter(typeof(Domain.Entities.TarifaArticle), "dto");

        // MemberInit calls the parameterless constructor and then applies each Bind in order.
        // Setters are matched by name and exact parameter type: changing CodiEmpresa on the
        // response from int to long makes GetMethod return null, and the null-forgiving operator
        // hides that until Expression.Bind throws at runtime. Bind also needs each getter's type
        // to be assignable to its setter's type. Descripcio and UltimPreuCost chain
        // dto.Article.NomArticle and dto.Article.UltimPreuCost; compiled and invoked in memory, a
        // null Article throws NullReferenceException.
        var expr = Expression.Lambda<Func<Domain.Entities.TarifaArticle, ObtenirTarifaArticleTabularRes>>(
            Expression.MemberInit(Expression.New(typeof(ObtenirTarifaArticleTabularRes)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_CodiEmpresa", new[] { typeof(int) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_CodiEmpresa")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_CodiTarifa", new[] { typeof(int) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_CodiTarifa")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_CodiArticle", new[] { typeof(string) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_CodiArticle")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_Descripcio", new[] { typeof(string) })!,
                    Expression.Property(
                        Expression.Property(dto, typeof(Domain.Entities.TarifaArticle).GetMethod("get_Article")!),
                        typeof(Domain.Entities.Article).GetMethod("get_NomArticle")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_UltimPreuCost", new[] { typeof(decimal) })!,
                    Expression.Property(
                        Expression.Property(dto, typeof(Domain.Entities.TarifaArticle).GetMethod("get_Article")!),
                        typeof(Domain.Entities.Article).GetMethod("get_UltimPreuCost")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_Preu", new[] { typeof(decimal) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_Preu")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_PercentMarge", new[] { typeof(decimal) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_PercentMarge")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_DescompteUnit", new[] { typeof(decimal) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_DescompteUnit")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_PercentDescompte1",
                        new[] { typeof(decimal) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_PercentDescompte1")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_PercentDescompte2",
                        new[] { typeof(decimal) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_PercentDescompte2")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_PercentComisio", new[] { typeof(decimal) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_PercentComisio")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_CodiMarge",
                        new[] { typeof(Common.Enums.SNEnum) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_CodiMarge")!)),
                Expression.Bind(
                    typeof(ObtenirTarifaArticleTabularRes).GetMethod("set_CodiLlistar",
                        new[] { typeof(Common.Enums.SNEnum) })!,
                    Expression.Property(dto,
                        typeof(Domain.Entities.TarifaArticle).GetMethod("get_CodiLlistar")!))
            ), dto
        );

        return expr;
    }

    /// <summary>
    /// Holds no resources, so disposing releases nothing and repeated calls are harmless.
    /// </summary>
    public void Dispose()
    {
    }
}
