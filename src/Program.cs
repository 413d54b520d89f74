/*
 * Serves a setup state and a print endpoint. The state is loaded once from setup.json, shared by
 * all requests, and saved back after each startup choice, which on Windows also adds or removes a
 * Backend value in the current user's Run key.
 */
using System.Text.Json;
using Microsoft.Win32;

var app = WebApplication.CreateBuilder(args).Build();
var web = new JsonSerializerOptions(JsonSerializerDefaults.Web);
const string stateFile = "setup.json";
var state = File.Exists(stateFile)
    ? JsonSerializer.Deserialize<SetupStateDto>(File.ReadAllText(stateFile), web)!
    : new SetupStateDto();
state.StartupSupported = OperatingSystem.IsWindows();

app.MapGet("/setup/state", () => state);

app.MapPost("/setup/startup", (StartupConfigureRequest request) =>
{
    state.AskedAtUtc = DateTime.UtcNow;
    state.Choice = request.Enable ? "enabled" : "disabled";
    // Choice keeps the request as given, while StartupEnabled is true only when enable is true and
    // the platform is Windows.
    state.StartupEnabled = request.Enable && state.StartupSupported;
    if (OperatingSystem.IsWindows())
    {
        using var run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
        if (request.Enable) run.SetValue("Backend", $"\"{Environment.ProcessPath}\"");
        else run.DeleteValue("Backend", false);
    }
    File.WriteAllText(stateFile, JsonSerializer.Serialize(state, web));
    return state;
});

app.MapPost("/print", (PrintRequest request) =>
{
    DrawCommandsPayload? payload;
    try { payload = request.DrawCommands?.Deserialize<DrawCommandsPayload>(web); }
    catch (JsonException e) { return Results.BadRequest(e.Message); }
    if (payload is null) return Results.BadRequest("drawCommands is missing");
    foreach (var job in request.Jobs)
        for (var copy = 0; copy < job.Copies; copy++)
            ReceiptPrinter.Print(job.PrinterName, job.PaperSize ?? payload.PaperSize, request.JobName, request.OrderId, payload.Commands);
    return Results.Ok();
});

app.Run();
