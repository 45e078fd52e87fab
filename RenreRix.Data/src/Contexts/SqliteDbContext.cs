/*
 * Entity Framework Core context for the app's local SQLite database. It exposes the inspection
 * data sets and the product table, and seeds the products and the standard question catalogue into
 * the model. It is built either from a plain connection string, which OnConfiguring applies, or
 * from injected options, which take precedence.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Entities;
using RenreRix.Data.Entities.Billing;
using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.Data.Contexts
{
    public class SqliteDbContext : DbContext
    {
        /// <summary>
        /// Read only by OnConfiguring, and null when the options constructor is used.
        /// </summary>
        private readonly string connectionString;

        /// <summary>
        /// The subscription products. Id equals PlayStoreId, because the app asks Google Play by Id
        /// and the server maps Android purchases by PlayStoreId.
        /// </summary>
        public static IEnumerable<Product> ProductsSeed { get; } = new[]
        {
            new Product { Id = "renrerix_premium_monthly", PlayStoreId = "renrerix_premium_monthly", AppStoreId = "renrerix.premium.monthly", Group = ProductKind.Subscription },
            new Product { Id = "renrerix_premium_yearly", PlayStoreId = "renrerix_premium_yearly", AppStoreId = "renrerix.premium.yearly", Group = ProductKind.Subscription },
        };

        public SqliteDbContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public SqliteDbContext(DbContextOptions<SqliteDbContext> options) : base(options)
        {
        }

        public DbSet<Project> Projects { get; set; }
        public DbSet<Workpack> Workpacks { get; set; }
        public DbSet<Equipment> Equipments { get; set; }
        public DbSet<Attachment> Attachments { get; set; }
        public DbSet<Inspection> Inspections { get; set; }
        public DbSet<InspectionAnswer> InspectionAnswers { get; set; }
        public DbSet<InspectionQuestion> InspectionQuestions { get; set; }
        public DbSet<Product> Products { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Options from the options constructor already configure a provider, so the stored
            // connection string is applied only when nothing else has configured one.
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseSqlite(connectionString);
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // HasData puts the seed rows into the model with their fixed keys. Examples.Seed is
            // already filled by Examples' static constructor when it is read here.
            modelBuilder.Entity<Product>().HasData(ProductsSeed);
            modelBuilder.Entity<InspectionQuestion>().HasData(Examples.Seed);
        }
    }
}
