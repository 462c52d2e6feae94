/*
 * Test host over the real app. Each instance uses its own new temporary SQLite file and, when
 * GrantedPermissions is set, overrides the permission list that the menu reads.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Zalvotia.Ics.SteelBar.Tests;

public class SteelBarHost : WebApplicationFactory<SteelBarHostModule>
{
    public string GrantedPermissions { get; init; }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}");
        if (GrantedPermissions != null) builder.UseSetting("GrantedPermissions", GrantedPermissions);
    }
}
