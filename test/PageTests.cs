using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Zalvotia.Ics.SteelBar.Tests;

public class PageTests(SteelBarHost host) : IClassFixture<SteelBarHost>
{
    readonly HttpClient _client = host.CreateClient();

    // Posts a modal's form back as the browser does, with one field changed.
    async Task<HttpStatusCode> SubmitAsync(string url, string field, string value)
    {
        var html = await _client.GetStringAsync(url);
        var form = Regex.Matches(html, "name=\"(.+?)\"[^>]* value=\"(.*?)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        form[field] = value;
        return (await _client.PostAsync(Regex.Match(html, "action=\"(.+?)\"").Groups[1].Value, new FormUrlEncodedContent(form))).StatusCode;
    }

    async Task<string> PostAsync(string api, object dto) =>
        (await (await _client.PostAsJsonAsync($"/api/app/{api}", dto)).Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString();

    [Fact]
    public async Task LandingPageShowsOnlyTheGrantedMenuEntriesUnderTheSteelBarGroup()
    {
        using var granted = new SteelBarHost { GrantedPermissions = "SteelBar.SteelBarBill, SteelBar.SteelBarClient" };
        Assert.Matches("(?s)<a href=\"/SteelBar\">Steel bar</a>\\s*<ul>\\s*<li><a href=\"/SteelBar/Bills/SteelBarBill\">Bills</a></li>\\s*"
            + "<li><a href=\"/SteelBar/Clients/SteelBarClient\">Clients</a></li>\\s*</ul>.*<h1>Steel bar</h1>", await granted.CreateClient().GetStringAsync("/SteelBar"));
        using var none = new SteelBarHost { GrantedPermissions = "" };
        Assert.DoesNotContain("/SteelBar", await none.CreateClient().GetStringAsync("/"));
    }
}
