namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Represents the method that manages text changed events.
/// </summary>
public delegate void TextChangedEventHandler(object sender, ItemEventArgs e);
