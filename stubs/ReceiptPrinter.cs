// Stand-in for the receipt printer and its renderer, a device that is not rebuilt here.
// Each copy is appended as plain text to spool/<printer>.txt in the working directory;
// layout settings, alignment and fonts are left to the real renderer.
public static class ReceiptPrinter
{
    public static void Print(string? printerName, string? paperSize, string? jobName, int orderId, List<DrawCommand> commands)
    {
        var lines = new List<string> { $"== {jobName} order {orderId} paper {paperSize}" };
        foreach (var command in commands)
            lines.Add(command.Style == "DIV"
                ? new string('-', 32)
                : string.Join(" ", new[] { command.Left, command.Label, command.Text, command.Value, command.Right, command.Data }.OfType<string>()));
        Directory.CreateDirectory("spool");
        File.AppendAllLines($"spool/{printerName ?? "default"}.txt", lines);
    }
}
