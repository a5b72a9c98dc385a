namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Represents the method that manages item paint events.
/// </summary>
public delegate void ItemPaintEventHandler(object sender, ItemPaintEventArgs e);
