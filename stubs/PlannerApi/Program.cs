// Replacement of the planner API server: its start (settings, Kestrel on 127.0.0.1, the endpoint areas).
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace PlannerApi
{
    /// <summary>
    /// Starts the server: `dotnet run --project stubs/PlannerApi -- --port 5080 [--settings FILE]`.
    /// Everything is kept in memory and is gone when it stops; mail is printed on the console.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Settings settings;
            try
            {
                settings = Settings.Load(args);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception.Message);
                return 2;
            }

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{settings.Port}");

            var app = builder.Build();
            var store = new Store();
            var api = new Api(store, settings);

            AccountEndpoints.Map(app, api);
            EventEndpoints.Map(app, api);
            ContactEndpoints.Map(app, api);
            CatalogEndpoints.Map(app, api);
            app.MapFallback(async context =>
            {
                Console.WriteLine($"[api] {context.Request.Method} {context.Request.Path} -> no such path");
                context.Response.StatusCode = 404;
                await context.Response.WriteAsync("{\"ErrorCode\":\"NotFound\",\"ErrorMessage\":\"NotFound\",\"ErrorOccurred\":true,\"ErrorUrl\":null,\"Result\":null}");
            });

            Console.WriteLine($"Planner API listening on http://127.0.0.1:{settings.Port} (environment \"{settings.EnvironmentKey}\")");
            app.Run();
            return 0;
        }
    }
}
