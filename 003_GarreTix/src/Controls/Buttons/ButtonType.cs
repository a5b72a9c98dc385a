namespace GarreTix.Controls.Buttons;

/// <summary>
/// Appearance options for the <see cref="ThemedColorButton"/> control.
/// </summary>
public enum ButtonType
{
    /// <summary>
    /// Flat is the first member, so a field left unset defaults to it.
    /// </summary>
    Flat,
    Classic,
    /// <summary>
    /// Drawn by the better toolbars' renderer, as a toolbar button.
    /// </summary>
    BetterToolbar,
    PushButton = Classic,
    Primary = Flat
}
