/*
 * Integration tests that run the whole host in memory through WebApplicationFactory. xUnit creates
 * a new class instance for each test, so each test points the Default connection string at its own
 * temporary SQLite file and starts with an empty schema. Requests go under api/ics/electric/.
 * Helpers flatten JSON answers into short strings so that assertions compare text, and rows can be
 * seeded directly into the context, bypassing the API.
 */
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.Electric.Alerts.Dtos;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.EntityFrameworkCore;
using Zalvotia.Ics.Electric.Enums;

namespace Zalvotia.Ics.Electric.Tests;

public class ElectricApiTests
{
    /// <summary>
    /// Path.GetTempFileName creates an empty file; SQLite opens it as a database with no tables, so
    /// EnsureCreated at startup builds the schema.
    /// </summary>
    private readonly WebApplicationFactory<Program> _factory = new WebApplicationFactory<Program>()
        .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}"));
    private readonly HttpClient _client;

    public ElectricApiTests()
    {
        _client = _factory.CreateClient();
        // Relative URLs in the tests resolve under this prefix because it ends with a slash.
        _client.BaseAddress = new Uri(_client.BaseAddress, "api/ics/electric/");
    }

    /// <summary>
    /// An array gives the field of each item joined by spaces, a paged answer gives "total:
    /// fields", and anything else gives one field; for example, items [{name:A},{name:B}] with
    /// totalCount 2 become "2: A B".
    /// </summary>
    private async Task<string> GetAsync(string url, string field)
    {
        var answer = JsonNode.Parse(await _client.GetStringAsync(url));
        return answer switch
        {
            JsonArray list => string.Join(" ", list.Select(item => item[field])),
            _ when answer["items"] is JsonArray items => $"{answer["totalCount"]}: {string.Join(" ", items.Select(item => item[field]))}",
            _ => $"{answer[field]}"
        };
    }

    /// <summary>
    /// Returns the id field of the JSON answer as text, or an empty string when it has none.
    /// </summary>
    private async Task<string> PostAsync(string url, object body) => $"{(await (await _client.PostAsJsonAsync(url, body)).Content.ReadFromJsonAsync<JsonNode>())["id"]}";

    /// <summary>
    /// Uses its own scope and context so seeded rows are saved before any request reads them; EF
    /// Core fills Guid keys on add, so callers can read the Ids afterwards.
    /// </summary>
    private async Task AddAsync(params object[] rows)
    {
        using var scope = _factory.Services.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<ElectricDbContext>();
        dbContext.AddRange(rows);
        await dbContext.SaveChangesAsync();
    }

    [Fact]
    public async Task Clients()
    {
        var id = await PostAsync("clients/client", new { name = "Room A", code = "C1" });
        await PostAsync("clients/client", new { name = "Room B", code = "C2" });
        await _client.PutAsJsonAsync($"clients/client/{id}", new { name = "Room C", code = "C1" });
        Assert.Equal("Room C", await GetAsync($"clients/client/{id}", "name"));
        // The list is sorted by name, so after Room A is renamed to Room C the order is Room B,
        // Room C.
        Assert.Equal("Room B Room C", await GetAsync("clients/client/list", "name"));
        // Sorting by Code desc puts C2 first; the total still counts both clients.
        Assert.Equal("2: C2", await GetAsync("clients/client?MaxResultCount=1&Sorting=Code desc", "code"));
        await _client.DeleteAsync($"clients/client/{id}");
        Assert.Equal("Room B", await GetAsync("clients/client/list", "name"));
    }

    [Fact]
    public async Task CurrentDataAndRecords()
    {
        var clientId = Guid.NewGuid();
        var record = new ElectricRecordDto { ClientId = clientId, Voltage = 221, RecordTime = DateTime.Now };
        // Two readings inserted out of Id order, plus three records: two for clientId (one with
        // voltage 221 and time now, one with default time) and one under an empty client id.
        await AddAsync(new ElectricCurrentDataDto { Id = "C2" }, new ElectricCurrentDataDto { Id = "C1", Voltage = 230 },
            record, new ElectricRecordDto { ClientId = clientId }, new ElectricRecordDto { RecordTime = DateTime.Now });
        // Ordered by Id, so C1 comes before C2 despite the insertion order.
        Assert.Equal("C1 C2", await GetAsync("electrics/current-data/list", "id"));
        Assert.Equal("230", await GetAsync("electrics/current-data/C1", "voltage"));
        // Skipping one of the two readings leaves C2, with a total of 2.
        Assert.Equal("2: C2", await GetAsync("electrics/current-data?SkipCount=1", "id"));
        Assert.Equal("221", await GetAsync($"electrics/record/{record.Id}", "voltage"));
        // Only the two records of clientId count, and the newest RecordTime puts 221 ahead of the
        // record with the default time.
        Assert.Equal("2: 221", await GetAsync($"electrics/record?ClientId={clientId}&MaxResultCount=1", "voltage"));
    }

    [Fact]
    public async Task Alerts()
    {
        var clientId = Guid.NewGuid();
        ElectricAlertRecordDto Alert(ElectricAlertType type, DateTime time) => new() { ClientId = clientId, AlertType = type, AlertLevel = ElectricAlertLevel.High, AlertTime = time };
        // Two OverVoltage alerts, one now and one at midnight today, plus a Leakage alert
        // yesterday; all are High and open.
        var (newest, older) = (Alert(ElectricAlertType.OverVoltage, DateTime.Now), Alert(ElectricAlertType.OverVoltage, DateTime.Today));
        await AddAsync(newest, older, Alert(ElectricAlertType.Leakage, DateTime.Today.AddDays(-1)));
        // Newest first: the two type-1 alerts, then Leakage, type 4.
        Assert.Equal("1 1 4", await GetAsync("alerts/alert-record/list", "alertType"));
        // Yesterday's Leakage alert is before today's midnight, so it drops out.
        Assert.Equal("1 1", await GetAsync("alerts/alert-record/today-list", "alertType"));
        // Two OverVoltage alerts and one Leakage alert.
        Assert.Equal("2 1", await GetAsync("alerts/alert-record/alert-type-report-list", "count"));
        // All three share level High, so there is one group.
        Assert.Equal("3", await GetAsync("alerts/alert-record/alert-level-report-list", "count"));
        // Filtering to this client and type 1 leaves two alerts; a page of one holds the newest.
        Assert.Equal($"2: {newest.Id}", await GetAsync($"alerts/alert-record?ClientId={clientId}&AlertType=1&MaxResultCount=1", "id"));
        Assert.Equal($"{newest.Id}", await GetAsync($"alerts/alert-record/cache/{clientId}?alertType=1", "id"));

        // Closes the newest alert with IsClose true and closer name Wang; no close time is sent.
        await _client.PostAsync($"alerts/alert-record/{newest.Id}/close/{Guid.NewGuid()}?IsClose=true&closerName=Wang", null);
        Assert.Equal("Wang", await GetAsync($"alerts/alert-record/{newest.Id}", "closerName"));
        // Two of the three alerts stay open after one is closed.
        Assert.Equal("2", await GetAsync("alerts/alert-record/count", "count"));
        // With the newest alert closed, the cache falls back to the older open alert of the same
        // type.
        Assert.Equal($"{older.Id}", await GetAsync($"alerts/alert-record/cache/{clientId}?alertType=1", "id"));
    }

    [Fact]
    public async Task FaceEmployees()
    {
        const string employeeId = "6f9619ff-8b86-d011-b42d-00c04fc964ff";
        var id = await PostAsync("electrics/face-employee", new { employeeId });
        Assert.Equal(employeeId, await GetAsync($"electrics/face-employee/{id}", "employeeId"));
        Assert.Equal($"1: {id}", await GetAsync("electrics/face-employee", "id"));
        // The chosen list holds only the employee whose Id was posted; the other employee lands in
        // the not-selected list.
        Assert.Equal("1: E001", await GetAsync("electrics/face-employee/employee-list", "code"));
        Assert.Equal("1: E002", await GetAsync("electrics/face-employee/not-select-employee-list", "code"));

        // Deletion goes by employeeId in the query string, not by the row id.
        await _client.DeleteAsync($"electrics/face-employee?employeeId={employeeId}");
        // With nothing chosen, both employees are unselected; skipping one leaves the second, with
        // a total of 2.
        Assert.Equal("2: E002", await GetAsync("electrics/face-employee/not-select-employee-list?SkipCount=1", "code"));
    }

    [Fact]
    public async Task FaceRecords()
    {
        var tenantId = Guid.NewGuid();
        // A form-encoded callback with a person number, a Unix time in milliseconds and a base64
        // image.
        var form = new FormUrlEncodedContent(
            [new("PersonNumber", "E1"), new("RecognizeTime", $"{DateTimeOffset.Now.ToUnixTimeMilliseconds()}"), new("FaceImage", Convert.ToBase64String([1, 2, 3]))]);
        // The callback's response body is read as the new record's id, and the tenantId query
        // value is expected to become the record's tenant.
        var id = await (await _client.PostAsync($"face-record/callback?tenantId={tenantId}", form)).Content.ReadAsStringAsync();
        Assert.Equal($"{tenantId}", await GetAsync($"electrics/face-record/{id}", "tenantId"));
        // The stored image URL is fetched back as a static file and must hold the original three
        // bytes.
        Assert.Equal([1, 2, 3], await _client.GetByteArrayAsync(await GetAsync($"electrics/face-record/{id}", "faceImageUrl")));

        // A record three days back, outside today's range.
        await PostAsync("electrics/face-record", new { recordTime = DateTime.Today.AddDays(-3), employeeCode = "E2" });
        // Only the callback record falls within today.
        Assert.Equal("E1", await GetAsync("electrics/face-record/today-list", "employeeCode"));
        // The range from four days ago to today's midnight catches the older record but not the
        // callback record, which is later than midnight.
        Assert.Equal("E2", await GetAsync($"electrics/face-record/list?beginTime={DateTime.Today.AddDays(-4):s}&endTime={DateTime.Today:s}", "employeeCode"));
        // Filtering by code E1 leaves only the callback record.
        Assert.Equal($"1: {id}", await GetAsync("electrics/face-record?EmployeeCode=E1", "id"));
    }
}
