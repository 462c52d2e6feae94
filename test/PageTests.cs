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

    [Theory]
    [InlineData("Bills/SteelBarBill", "steel-bar-bill", "BillNo", "input")]
    [InlineData("Clients/SteelBarClient", "steel-bar-client", "Name", "textarea")]
    public async Task CreateAndEditModalsSaveThroughTheService(string page, string api, string field, string remarkTag)
    {
        var name = $"{Guid.NewGuid()}";
        Assert.Equal(HttpStatusCode.NoContent, await SubmitAsync($"/SteelBar/{page}/CreateModal", $"ViewModel.{field}", name));
        var rows = (await _client.GetFromJsonAsync<JsonElement>($"/api/app/{api}?MaxResultCount=99")).GetProperty("items").EnumerateArray();
        var edit = $"/SteelBar/{page}/EditModal?id={rows.Single(row => $"{row}".Contains(name)).GetProperty("id")}";
        Assert.Matches($"(?s)value=\"{name}\".*<{remarkTag}[^>]+ViewModel.Remark", await _client.GetStringAsync(edit));
        Assert.Equal(HttpStatusCode.NoContent, await SubmitAsync(edit, $"ViewModel.{field}", "edited"));
        Assert.Contains("\":\"edited\"", await _client.GetStringAsync($"/api/app/{api}?MaxResultCount=99"));
    }

    [Fact]
    public async Task EditModalOfAnUnknownIdAnswers404() =>
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/SteelBar/Bills/SteelBarBill/EditModal?id={Guid.NewGuid()}")).StatusCode);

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
