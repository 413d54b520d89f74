using System;
using System.Collections.Generic;
using System.Text.Json;

public sealed class StartupConfigureRequest
{
    public bool Enable { get; set; }
}

public sealed class SetupStateDto
{
    /// <summary>
    /// Kept in UTC; convert before showing it as local time.
    /// </summary>
    public DateTime AskedAtUtc { get; set; }
    public bool StartupSupported { get; set; }
    public bool StartupEnabled { get; set; }
    /// <summary>
    /// Not nullable, yet no default is set here, so it stays null until assigned.
    /// </summary>
    public string Choice { get; set; }
}

public sealed class PrintRequest
{
    public List<PrintJob> Jobs { get; set; } = new();
    public string? JobName { get; set; }
    public int OrderId { get; set; }
    /// <summary>
    /// Kept as a raw JsonElement rather than a typed payload, so the command shape is not checked
    /// when the request is bound.
    /// </summary>
    public JsonElement? DrawCommands { get; set; }
}

public sealed class PrintJob
{
    public string? PrinterName { get; set; }
    /// <summary>
    /// No default is set here, so a job that omits copies deserializes with zero.
    /// </summary>
    public int Copies { get; set; }
    /// <summary>
    /// Set per job, separate from the paper size carried in the draw commands payload.
    /// </summary>
    public string? PaperSize { get; set; }
}

public sealed class DrawCommandsPayload
{
    public string? PaperSize { get; set; }
    // Opsiyonel: sunucudan gelen çizim ayarları (scale, padding, font vb.)
    public DrawLayoutSettings? Layout { get; set; }
    public List<DrawCommand> Commands { get; set; } = new();
}

public sealed class DrawLayoutSettings
{
    /// <summary>
    /// All layout values are nullable so an absent field can be told apart from an explicit zero.
    /// </summary>
    public float? Scale { get; set; }
    public float? ExtraRightPadding { get; set; }
    public float? BaseXPadding { get; set; }
    public float? MinContentWidth { get; set; }

    // PAIR ayarları (opsiyonel)
    public float? PairGap { get; set; }
    public float? PairLabelMaxWidth { get; set; }
    public float? PairLabelRatio { get; set; }

    // Divider / border kalınlığı (px). 1 = ince, 2-3 = kalın.
    public float? DividerThickness { get; set; }

    // Font ailesi (navigator'dan gelir): "Consolas", "Arial" vb.
    public string? FontFamily { get; set; }

    // Font boyutlarını navigator'dan override edebilsin (px)
    public float? FontRegular { get; set; }
    public float? FontBold { get; set; }
    public float? FontTitle { get; set; }
    public float? FontOrderNo { get; set; }
    public float? FontSection { get; set; }
    public float? FontTotal { get; set; }
}

public sealed class DrawCommand
{
    // TEXT veya QR
    public string Type { get; set; }

    public string? Text { get; set; }         // normal satır
    public string? Align { get; set; }        // LEFT | CENTER | RIGHT
    public string? Style { get; set; }        // NORMAL | BOLD | TITLE | ORDERNO | HEADER | SECTION | DIV | QTY | AMT | SMALL
    public string? Label { get; set; }        // PAIR için sol
    public string? Value { get; set; }        // PAIR için sağ (opsiyonel)
    public string? Left { get; set; }         // HEADER3/4/5 için sol kolon
    public string? Right { get; set; }        // HEADER3/5 için sağ kolon
    public float? Size { get; set; }          // QR için size (px)
    public string? Data { get; set; }         // QR için data
}
