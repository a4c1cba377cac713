/*
 * Maps the four price-list tables for Entity Framework Core. Articles, price lists and their lines
 * keep a Guid Id but relate to each other through company-scoped business codes declared as
 * alternate keys. Currencies are keyed by their code alone.
 */
using Microsoft.EntityFrameworkCore;
using MyApp.Domain.Entities;

namespace MyApp.Domain;

public class MyAppDbContext(DbContextOptions<MyAppDbContext> options) : DbContext(options)
{
    public DbSet<Moneda> Monedes => Set<Moneda>();
    public DbSet<Article> Articles => Set<Article>();
    public DbSet<Tarifa> Tarifes => Set<Tarifa>();
    public DbSet<TarifaArticle> TarifaArticles => Set<TarifaArticle>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Without this, EF would look for an Id property, which Moneda lacks.
        modelBuilder.Entity<Moneda>().HasKey(moneda => moneda.CodiMoneda);
        // The alternate key makes (CodiEmpresa, CodiArticle) unique and lets TarifaArticle point
        // to it as a principal key.
        modelBuilder.Entity<Article>().HasAlternateKey(article => new { article.CodiEmpresa, article.CodiArticle });
        modelBuilder.Entity<Tarifa>(tarifa =>
        {
            // Required so that a line's two-part foreign key can target the price list's codes
            // instead of its Id.
            tarifa.HasAlternateKey(t => new { t.CodiEmpresa, t.CodiTarifa });
            tarifa.HasOne(t => t.Moneda).WithMany().HasForeignKey(t => t.CodiMoneda);
        });
        modelBuilder.Entity<TarifaArticle>(line =>
        {
            // An article appears at most once per price list; a second insert fails with a
            // unique-constraint error.
            line.HasAlternateKey(l => new { l.CodiEmpresa, l.CodiTarifa, l.CodiArticle });
            // A price list's lines go with it when it is deleted.
            line.HasOne(l => l.Tarifa).WithMany()
                .HasForeignKey(l => new { l.CodiEmpresa, l.CodiTarifa })
                .HasPrincipalKey(t => new { t.CodiEmpresa, t.CodiTarifa })
                .OnDelete(DeleteBehavior.Cascade);
            // This relation sets no delete behaviour, unlike the one to Tarifa above.
            line.HasOne(l => l.Article).WithMany()
                .HasForeignKey(l => new { l.CodiEmpresa, l.CodiArticle })
                .HasPrincipalKey(a => new { a.CodiEmpresa, a.CodiArticle });
        });
    }
}
