namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Represents the method that manages item action events.
/// </summary>
public delegate void ItemEventHandler(object sender, ItemEventArgs e);
