/*
 * Hosts the backend in memory through WebApplicationFactory and checks it over HTTP: the startup
 * choice survives a fresh host via setup.json, print jobs become lines in per-printer spool files,
 * and unreadable print requests get 400.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class BackendTests
{
    [Fact]
    public async Task StartupChoiceIsKeptAcrossARestart()
    {
        var before = DateTime.UtcNow;
        using (var client = new WebApplicationFactory<Program>().CreateClient())
            (await client.PostAsJsonAsync("/setup/startup", new { enable = true })).EnsureSuccessStatusCode();

        // A second factory builds a new host that reloads setup.json, so this reads what the first
        // host wrote.
        using var restarted = new WebApplicationFactory<Program>().CreateClient();
        var state = await restarted.GetFromJsonAsync<SetupStateDto>("/setup/state");

        Assert.Equal("enabled", state!.Choice);
        Assert.Equal(OperatingSystem.IsWindows(), state.StartupEnabled);
        Assert.InRange(state.AskedAtUtc, before, DateTime.UtcNow);
    }

    [Fact]
    public async Task PrintsEachJobOnItsPrinterAndPaper()
    {
        // Spool files are appended to, so old ones are removed to keep line counts exact.
        if (Directory.Exists("spool")) Directory.Delete("spool", true);
        using var client = new WebApplicationFactory<Program>().CreateClient();

        var response = await client.PostAsJsonAsync("/print", new
        {
            jobName = "Order",
            orderId = 7,
            jobs = new object[] { new { printerName = "kitchen", copies = 2, paperSize = "80mm" }, new { printerName = "bar", copies = 1 } },
            drawCommands = new { paperSize = "58mm", commands = new[] { new { type = "TEXT", label = "Tea", value = "3.00" } } },
        });

        response.EnsureSuccessStatusCode();
        // Kitchen gets two copies on its own 80mm paper; bar sends no paperSize and falls back to
        // the payload's 58mm.
        Assert.Equal(["== Order order 7 paper 80mm", "Tea 3.00", "== Order order 7 paper 80mm", "Tea 3.00"], File.ReadAllLines("spool/kitchen.txt"));
        Assert.Equal(["== Order order 7 paper 58mm", "Tea 3.00"], File.ReadAllLines("spool/bar.txt"));
    }

    /// <summary>
    /// The first case lacks drawCommands and hits the null check; the second gives commands as an
    /// object, which cannot read as a list and raises JsonException.
    /// </summary>
    [Theory]
    [InlineData("""{"jobs":[{"copies":1}]}""")]
    [InlineData("""{"jobs":[{"copies":1}],"drawCommands":{"commands":{}}}""")]
    public async Task RefusesDrawCommandsThatDoNotRead(string request)
    {
        using var client = new WebApplicationFactory<Program>().CreateClient();

        var response = await client.PostAsync("/print", new StringContent(request, System.Text.Encoding.UTF8, "application/json"));

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }
}
