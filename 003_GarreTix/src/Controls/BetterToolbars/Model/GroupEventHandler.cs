namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Represents the method that manages group action events.
/// </summary>
public delegate void GroupEventHandler(object sender, ItemEventArgs e);
