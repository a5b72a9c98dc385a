namespace GarreTix.Controls.BetterToolbars.Menu;

/// <summary>
/// A menu window that takes activation like an ordinary window; it is used when the application
/// has no active window that could keep the activation while a menu is open.
/// </summary>
public class ActivableMenuForm(Model.Item menu) : MenuForm(menu)
{
    protected override bool Activable => true;

    protected override bool ShowWithoutActivation => false;
}
