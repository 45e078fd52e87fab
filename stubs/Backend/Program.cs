// Stands in for the product's API server, which is not part of the repository. It listens on
// 127.0.0.1 (--urls) and answers what the app calls: api/status, the signed-in user's profile
// (api/v1/users/me) and licence (api/v1/receipt). The user is the e-mail in the payload of the
// id token the app sends as its Authorization header; without one the answer is 401. Profiles
// are kept in the user details table, and receipts go through the project's own server
// registrations (ModuleRegistry, ReceiptService, the table repositories) over the table storage
// of the connection string "TableStorage" (by default the local emulator). The store
// validations go to a store stand-in in this program that knows no purchase: every purchase is
// unpaid.
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Ixdetix.Data.RemoteServices.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RenreRix.Data;
using RenreRix.Data.Azure;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;
using RenreRix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Configuration["ConnectionStrings:TableStorage"] ??= "UseDevelopmentStorage=true";
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            }
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            // The module also registers services of the phone whose dependencies the server lacks.
            builder.Host.UseDefaultServiceProvider(options => { options.ValidateOnBuild = false; options.ValidateScopes = false; });

            var folder = Directory.CreateTempSubdirectory("renrerix-backend-").FullName;
            builder.Services.AddSingleton<ISettingService>(new ServerSettings { DatabaseFolderPath = folder });
            builder.Services.RegistertServices();
            builder.Services.RegistertRemoteServices();
            builder.Services.RegistertRepositories();
            builder.Services.RegistertDatabase();
            builder.Services.ConfigureDbContext<SqliteDbContext>(options => options.UseSqlite("Data Source=" + Path.Combine(folder, "server.db")));
            builder.Services.AddSingleton(CreateStoreConfiguration);

            var app = builder.Build();
            using (var scope = app.Services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<SqliteDbContext>().Database.EnsureCreated();
            }
            app.Lifetime.ApplicationStopped.Register(() => Directory.Delete(folder, true));

            app.MapGet("api/status", () => Json(new StatusResponse { Status = "ok", Version = typeof(Program).Assembly.GetName().Version.ToString() }));

            var api = app.MapGroup("api/v1").AddEndpointFilter(async (context, next) => GetEmail(context.HttpContext.Request) == null ? Results.Unauthorized() : await next(context));
            api.MapGet("users/me", async (HttpRequest request, IUserDetailsTableRepository users) =>
            {
                var email = GetEmail(request);
                return Json(new Response<UserDetails> { IsSuccess = true, Data = await users.GetByIdAsync(email) ?? new UserDetails { Email = email } });
            });
            api.MapPut("users/me", async (HttpRequest request, IUserDetailsTableRepository users) =>
            {
                var email = GetEmail(request);
                var sent = await ReadAsync<UserDetails>(request);
                var profile = await users.GetByIdAsync(email);
                var isNew = profile == null;
                profile ??= new UserDetails { RowKey = email };
                (profile.Email, profile.FirstName, profile.LastName, profile.Company, profile.Phone) = (email, sent.FirstName, sent.LastName, sent.Company, sent.Phone);
                await (isNew ? users.InsertAsync(profile) : users.UpdateAsync(profile));
                return Json(new Response { IsSuccess = true });
            });
            api.MapGet("receipt", async (HttpRequest request, IReceiptService receipts) =>
            {
                var email = GetEmail(request);
                return Json(new Response<InventoryAndHistory> { IsSuccess = true, Data = await receipts.ListTransactionByUserIdAsync(email, email, email) });
            });
            // The app sells on Google Play only; the receipt type follows the product's group.
            api.MapPost("receipt", async (HttpRequest request, IReceiptService receipts, IProductRepository products) =>
            {
                var email = GetEmail(request);
                try
                {
                    foreach (var purchase in await ReadAsync<List<InAppBillingPurchase>>(request))
                    {
                        var group = products.GetByPlayStoreIdAsync(purchase.ProductId)?.Group;
                        await receipts.ConfirmTransactionAsync(purchase, PlatformType.Android, Enum.TryParse<ReceiptType>(group?.ToString(), out var type) ? type : null, email, email);
                    }
                }
                catch (InvalidOperationException e)
                {
                    return Json(new Response { Message = e.Message }, StatusCodes.Status400BadRequest);
                }
                return Json(new Response<InventoryAndHistory> { IsSuccess = true, Data = await receipts.ListTransactionByUserIdAsync(email, email, email) });
            });

            // The store stand-in: Google grants a token but knows no purchase token, Apple
            // authenticates no receipt (status 21003).
            app.MapPost("store/google/token", () => Json(new { access_token = "stand-in", expires_in = 3600, token_type = "Bearer" }));
            app.MapGet("store/google/applications/{**path}", () => Json(new { error = new { code = 400, message = "Invalid Value" } }, StatusCodes.Status400BadRequest));
            app.MapPost("store/apple/{**path}", () => Json(new { status = 21003 }));

            return app;
        }

        private static StoreConfiguration CreateStoreConfiguration(IServiceProvider services)
        {
            var store = services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/') + "/store/";
            return new StoreConfiguration
            {
                PackageName = "renrerix",
                DroidRefreshTokenContent = "grant_type=refresh_token&refresh_token={0}",
                PlayRefreshToken = "stand-in",
                GoogleTokenUrl = store + "google/token",
                PlayPurchaseUrlBase = store + "google/applications/",
                AppStoreSharedSecret = "stand-in",
                AppStoreVerifyUrl = store + "apple/verifyReceipt",
                AppStoreSandboxVerifyUrl = store + "apple/sandbox/verifyReceipt"
            };
        }

        /// <summary>
        /// The e-mail in the payload of the id token, or null without a readable one.
        /// </summary>
        private static string GetEmail(HttpRequest request)
        {
            var parts = request.Headers.Authorization.ToString().Split('.');
            try
            {
                return parts.Length == 3 ? JObject.Parse(Encoding.UTF8.GetString(Base64Url.DecodeFromChars(parts[1]))).Value<string>("email") : null;
            }
            catch (Exception e) when (e is FormatException || e is JsonException || e is InvalidCastException)
            {
                return null;
            }
        }

        private static IResult Json(object value, int statusCode = StatusCodes.Status200OK)
        {
            return Results.Text(JsonConvert.SerializeObject(value), "application/json", Encoding.UTF8, statusCode);
        }

        private static async Task<T> ReadAsync<T>(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
        }

        private class ServerSettings : ISettingService
        {
            public string Endpoint { get; set; }
            public bool IsTestEnvironment => false;
            public string DatabaseFolderPath { get; set; }
            public string AccessToken => null;
            public bool IsLoggedin => false;
            public UserDetails UserData { get; set; }
            public string CompanyLogo { get; set; }
            public string Signature { get; set; }
        }
    }
}
