/*
 * Starts the web app from the module graph under SteelBarHostModule, initializes the modules,
 * ensures the SQLite schema exists, then serves requests.
 */
using Volo.Abp.Modularity;
using Zalvotia.Ics.SteelBar;
using Zalvotia.Ics.SteelBar.Web;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<SteelBarHostModule>();
var app = builder.Build();
await app.InitializeApplicationAsync();
using (var scope = app.Services.CreateScope())
{
    // Creates the tables only when the database has none.
    scope.ServiceProvider.GetRequiredService<SteelBarDbContext>().Database.EnsureCreated();
}
await app.RunAsync();

[DependsOn(typeof(SteelBarWebModule), typeof(SteelBarApplicationModule))]
public class SteelBarHostModule : AbpModule;
