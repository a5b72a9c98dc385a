namespace GarreTix.Controls;

/// <summary>What the application sets once for all its toolbars and menus.</summary>
public static class ApplicationDefaults
{
    /// <summary>The renderer that new menus and toolbars draw with; null lets each use its own.</summary>
    public static BetterToolbars.Rendering.Renderer DefaultBetterToolbarRenderer { get; set; }

    /// <summary>The renderer of the tool strips and context menus; null keeps the system's.</summary>
    public static ToolStripRenderer DefaultToolStripRenderer { get; set; }

    /// <summary>Gives the tool strips and context menus one shared renderer, the professional one without rounded edges.</summary>
    public static void InitializeDefaultToolStripRenderer() => DefaultToolStripRenderer = new ToolStripProfessionalRenderer { RoundedEdges = false };

    /// <summary>The application's settings store, which the controls read and whose changes the application watches.</summary>
    public static System.Configuration.ApplicationSettingsBase ApplicationSettings { get; set; }

    /// <summary>The zoom that the user's interface zoom adds to forms and drawn marks: 1 for none.</summary>
    public static float FormZoom => 1f + GarreTix.Common.Gui.Rendering.ApplicationRenderer.AdditionalZoom;

    /// <summary>The file that GridManager keeps the grids' saved column layouts in.</summary>
    public static string GridsFileName { get; set; } = System.IO.Path.Combine(Application.UserAppDataPath, "grids.xml");
}
