/*
 * Integration tests against one host shared by the whole class. They drive the Razor modals by
 * fetching their HTML and posting the form back, call the JSON API directly and check the rendered
 * pages. Rows pile up across tests in the shared SQLite file, so lookups ask for 99 rows and find
 * their own row by a fresh Guid.
 */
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
        // Collects each name and value pair where name comes before value in the same tag.
        // Textarea contents are not captured, and a name that appears twice makes ToDictionary
        // throw.
        var form = Regex.Matches(html, "name=\"(.+?)\"[^>]* value=\"(.*?)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        form[field] = value;
        return (await _client.PostAsync(Regex.Match(html, "action=\"(.+?)\"").Groups[1].Value, new FormUrlEncodedContent(form))).StatusCode;
    }

    /// <summary>
    /// Creates a row through the JSON API and returns the new row's id as text.
    /// </summary>
    async Task<string> PostAsync(string api, object dto) =>
        (await (await _client.PostAsJsonAsync($"/api/app/{api}", dto)).Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString();

    [Theory]
    [InlineData("Bills/SteelBarBill", "steel-bar-bill", "BillNo", "input")]
    [InlineData("Clients/SteelBarClient", "steel-bar-client", "Name", "textarea")]
    public async Task CreateAndEditModalsSaveThroughTheService(string page, string api, string field, string remarkTag)
    {
        var name = $"{Guid.NewGuid()}";
        Assert.Equal(HttpStatusCode.NoContent, await SubmitAsync($"/SteelBar/{page}/CreateModal", $"ViewModel.{field}", name));
        // The page size defaults to 10, so asking for 99 leaves room for rows left by other tests.
        var rows = (await _client.GetFromJsonAsync<JsonElement>($"/api/app/{api}?MaxResultCount=99")).GetProperty("items").EnumerateArray();
        var edit = $"/SteelBar/{page}/EditModal?id={rows.Single(row => $"{row}".Contains(name)).GetProperty("id")}";
        // The edit form must come back filled with the saved value, and Remark must render as the
        // given tag: input for bills, textarea for clients.
        Assert.Matches($"(?s)value=\"{name}\".*<{remarkTag}[^>]+ViewModel.Remark", await _client.GetStringAsync(edit));
        Assert.Equal(HttpStatusCode.NoContent, await SubmitAsync(edit, $"ViewModel.{field}", "edited"));
        Assert.Contains("\":\"edited\"", await _client.GetStringAsync($"/api/app/{api}?MaxResultCount=99"));
    }

    [Fact]
    public async Task EditModalOfAnUnknownIdAnswers404() =>
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/SteelBar/Bills/SteelBarBill/EditModal?id={Guid.NewGuid()}")).StatusCode);

    [Fact]
    public async Task DetailModalShowsTheRecordWithItsXAndYRowsApartAndItsImages()
    {
        var record = await PostAsync("steel-bar-record", new { deviceNo = "D-7" });
        await PostAsync("steel-bar-record-detail", new { recordId = record, direction = 0, thickness = 31 });
        await PostAsync("steel-bar-record-detail", new { recordId = record, direction = 1, thickness = 32 });
        // This detail has no recordId, so it must not show in this record's tables.
        await PostAsync("steel-bar-record-detail", new { direction = 0, thickness = 33 });
        await PostAsync("steel-bar-record-image", new { recordId = record, url = "/7.jpg" });
        // Requires the device number, then 31 in the X table, then 32 in the Y table, then the
        // image. No cell starting with 3 may follow 31 or 32 within its table, which keeps 33 out.
        Assert.Matches("(?s)<dd>D-7</dd>.*<table id=\"X\">((?!<table).)*<td>31</td>((?!<td>3).)*<table id=\"Y\">.*<td>32</td>((?!<td>3).)*<img src=\"/7.jpg\"",
            await _client.GetStringAsync($"/SteelBar/Records/SteelBarRecord/DetailModal?id={record}"));
    }

    [Theory]
    [InlineData("SteelBarRecord", "steel-bar-record", " data-modal=\"/SteelBar/Records/SteelBarRecord/DetailModal\"")]
    [InlineData("SteelBarRecordDetail", "steel-bar-record-detail", ">")]
    [InlineData("SteelBarRecordImage", "steel-bar-record-image", ">")]
    public async Task ListPageReadsItsRowsFromTheApi(string page, string api, string tableEnd)
    {
        // Posts an empty body, so every field keeps its default.
        var id = await PostAsync(api, new { });
        Assert.Contains($"<table data-api=\"{api}\"{tableEnd}", await _client.GetStringAsync($"/SteelBar/Records/{page}"));
        Assert.Contains(id, await _client.GetStringAsync($"/api/app/{api}?MaxResultCount=99"));
        // Skipping 99 rows, more than this class creates, must leave an empty page.
        Assert.EndsWith("\"items\":[]}", await _client.GetStringAsync($"/api/app/{api}?SkipCount=99"));
    }

    [Fact]
    public async Task AlertRecordPageAndItsListModalOpen()
    {
        Assert.Contains("<h1>Alert records</h1>", await _client.GetStringAsync("/SteelBar/Records/AlertRecord"));
        Assert.Contains("<h3>Alert records</h3>", await _client.GetStringAsync("/SteelBar/Records/AlertRecord/ListModal"));
    }

    [Fact]
    public async Task LandingPageShowsOnlyTheGrantedMenuEntriesUnderTheSteelBarGroup()
    {
        // A separate host that grants only bills and clients, so the menu must show exactly those
        // two entries.
        using var granted = new SteelBarHost { GrantedPermissions = "SteelBar.SteelBarBill, SteelBar.SteelBarClient" };
        Assert.Matches("(?s)<a href=\"/SteelBar\">Steel bar</a>\\s*<ul>\\s*<li><a href=\"/SteelBar/Bills/SteelBarBill\">Bills</a></li>\\s*"
            + "<li><a href=\"/SteelBar/Clients/SteelBarClient\">Clients</a></li>\\s*</ul>.*<h1>Steel bar</h1>", await granted.CreateClient().GetStringAsync("/SteelBar"));
        using var none = new SteelBarHost { GrantedPermissions = "" };
        // With nothing granted, no link to the steel bar area appears on the home page.
        Assert.DoesNotContain("/SteelBar", await none.CreateClient().GetStringAsync("/"));
    }
}
