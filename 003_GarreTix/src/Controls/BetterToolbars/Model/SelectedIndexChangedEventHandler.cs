namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Represents the method that manages selected index changed events.
/// </summary>
public delegate void SelectedIndexChangedEventHandler(object sender, ItemEventArgs e);
