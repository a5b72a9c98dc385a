namespace GarreTix.Controls;

/// <summary>What the application sets once for all its toolbars and menus.</summary>
public static class ApplicationDefaults
{
    /// <summary>The renderer that new menus and toolbars draw with; null lets each use its own.</summary>
    public static BetterToolbars.Rendering.Renderer DefaultBetterToolbarRenderer { get; set; }

    /// <summary>The renderer of the tool strips and context menus; null keeps the system's.</summary>
    public static ToolStripRenderer DefaultToolStripRenderer { get; set; }

    /// <summary>The file that GridManager keeps the grids' saved column layouts in.</summary>
    public static string GridsFileName { get; set; } = System.IO.Path.Combine(Application.UserAppDataPath, "grids.xml");
}
