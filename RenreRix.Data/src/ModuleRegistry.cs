/*
 * Registers the data layer's services, repositories, remote HTTP services and SQLite database with
 * two containers: the MvvmCross IoC provider and Microsoft dependency injection, with a same-named
 * extension method for each container. The MvvmCross side mostly creates a new instance on each
 * resolve. The IServiceCollection side uses scoped and singleton lifetimes and also adds Azure
 * table storage and store agents.
 */
using RenreRix.Data.Contexts;
using RenreRix.Data.ImportExport;
using RenreRix.Data.Services;
using RenreRix.Data.Services.HttpClientFactory;
using RenreRix.Data.RemoteServices;
using RenreRix.Data.RemoteServices.v1;
using MvvmCross.IoC;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Repositories;
using MvvmCross.Plugin.ResxLocalization;
using MvvmCross.Localization;
using Ixdetix.Data.Azure;
using Ixdetix.Data.Azure.Implementations;
using RenreRix.Data.Azure;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using Microsoft.Extensions.DependencyInjection;

namespace RenreRix.Data
{
    public static class ModuleRegistry
    {
        /// <summary>
        /// RegisterType gives a fresh instance on each resolve, while the lazy singletons are built
        /// on first resolve and then shared; only this variant registers
        /// IProjectImportExportService.
        /// </summary>
        public static void RegistertServices(this IMvxIoCProvider ioCProvider)
        {
            ioCProvider.RegisterSingleton<IMvxTextProvider>(new MvxResxTextProvider(Resources.Labels.ResourceManager));

            ioCProvider.RegisterType<IExcelService, ExcelService>();
            ioCProvider.RegisterType<IProjectImportExportService, ProjectImportExportService>();
            ioCProvider.RegisterType<IReceiptService, ReceiptService>();
            ioCProvider.LazyConstructAndRegisterSingleton<IAttachmentService, AttachmentService>();
            ioCProvider.LazyConstructAndRegisterSingleton<IEnumLocalizerService, EnumLocalizerService>();
        }

        /// <summary>
        /// Receipt and Excel services live once per scope, and the attachment and enum localizer
        /// services exist once for the container's lifetime.
        /// </summary>
        public static void RegistertServices(this IServiceCollection services)
        {
            services.AddSingleton<IMvxTextProvider>(new MvxResxTextProvider(Resources.Labels.ResourceManager));

            services.AddScoped<IReceiptService, ReceiptService>();
            services.AddScoped<IExcelService, ExcelService>();
            services.AddSingleton<IAttachmentService, AttachmentService>();
            services.AddSingleton<IEnumLocalizerService, EnumLocalizerService>();
        }

        public static void RegistertRemoteServices(this IMvxIoCProvider ioCProvider)
        {
            HttpClientFactoryMvxStartup.InitializeHttpModule(ioCProvider);

            ioCProvider.RegisterType<IReceiptRemoteService, ReceiptRemoteService>();
            ioCProvider.RegisterType<IProfileRemoteService, ProfileRemoteService>();
        }

        public static void RegistertRemoteServices(this IServiceCollection services)
        {
            // The settings lambda is not run here; when invoked it builds a provider from the
            // collection as it stands then and resolves ISettingService, giving null if that
            // service is not registered.
            HttpClientFactoryStartup.InitializeHttpModule(services, () => services?.BuildServiceProvider()?.GetService<ISettingService>());

            // One StoreConfiguration with default property values is created on first request and
            // then shared.
            services.AddSingleton(_ => new StoreConfiguration { });
            services.AddSingleton<IAppStoreAgent, AppStoreAgent>();
            services.AddSingleton<IPlayStoreAgent, PlayStoreAgent>();
        }

        public static void RegistertRepositories(this IMvxIoCProvider ioCProvider)
        {
            ioCProvider.RegisterType<IProductRepository, ProductRepository>();
            ioCProvider.RegisterType<IProjectRepository, ProjectRepository>();
            ioCProvider.RegisterType<IWorkpackRepository, WorkpackRepository>();
            ioCProvider.RegisterType<IEquipmentRepository, EquipmentRepository>();
            ioCProvider.RegisterType<IAttachmentRepository, AttachmentRepository>();
            ioCProvider.RegisterType<IInspectionRepository, InspectionRepository>();
            ioCProvider.RegisterType<IInspectionAnswerRepository, InspectionAnswerRepository>();
            ioCProvider.RegisterType<IInspectionQuestionRepository, InspectionQuestionRepository>();
            ioCProvider.RegisterType<IUnitOfWork, UnitOfWork>();
        }

        public static void RegistertRepositories(this IServiceCollection services)
        {
            // Table storage and the table repositories are singletons, so one instance serves
            // every request.
            services.AddSingleton<ITableStorage, AzureTableStorage>();

            services.AddSingleton<IInventoryTableRepository, InventoryRepository>();
            services.AddSingleton<IReceiptTableRepository, ReceiptRepository>();
            services.AddSingleton<ITransactionHistoryTableRepository, TransactionHistoryRepository>();
            services.AddSingleton<IUserDetailsTableRepository, UserDetailsRepository>();
            services.AddSingleton<IInspectionQuestionTableRepository, InspectionQuestionTableRepository>();

            // These repositories and the unit of work are scoped, like the SqliteDbContext in
            // RegistertDatabase, so each scope gets one instance of each.
            services.AddScoped<IProjectRepository, ProjectRepository>();
            services.AddScoped<IWorkpackRepository, WorkpackRepository>();
            services.AddScoped<IEquipmentRepository, EquipmentRepository>();
            services.AddScoped<IAttachmentRepository, AttachmentRepository>();
            services.AddScoped<IProductRepository, ProductRepository>();
            services.AddScoped<IInspectionRepository, InspectionRepository>();
            services.AddScoped<IInspectionAnswerRepository, InspectionAnswerRepository>();
            services.AddScoped<IInspectionQuestionRepository, InspectionQuestionRepository>();
            services.AddScoped<IUnitOfWork, UnitOfWork>();
        }

        public static void RegistertDatabase(this IMvxIoCProvider ioCProvider)
        {
            // Each resolve of SqliteDbContext runs this factory and yields a new context.
            ioCProvider.RegisterType(
                () =>
                {
                    // With DatabaseFolderPath "/app/data" the connection string becomes "Data
                    // Source=/app/data/json.db".
                    var dbContext = new SqliteDbContext("Data Source=" + ioCProvider.GetDatabaseFilePath());
                    // EnsureCreated creates the database and schema when absent and leaves an
                    // existing database untouched; it applies no migrations.
                    dbContext.Database.EnsureCreated();
                    // With NoTracking, queried entities are not tracked, so changes to them are
                    // saved only if they are attached or updated explicitly.
                    dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

                    return dbContext;
                });
        }

        public static void RegistertDatabase(this IServiceCollection services)
        {
            // No options action is passed, so any provider and connection setup has to come from
            // SqliteDbContext itself; one context exists per scope.
            services.AddEntityFrameworkSqlite().AddDbContext<SqliteDbContext>(ServiceLifetime.Scoped);
        }

        public static string GetDatabaseFilePath(this IMvxIoCProvider ioCProvider)
        {
            var settings = ioCProvider.Resolve<Services.ISettingService>();
            // The folder is joined with a literal slash, so "/data/" yields "/data//json.db".
            return settings.DatabaseFolderPath + "/json.db";
        }
    }
}
