namespace GarreTix.Controls.ExpanderToolbar;

/// <summary>
/// Represents the method that will handle a button click event.
/// </summary>
public delegate void ButtonClickEventHandler(object sender, ButtonEventArgs e);
