namespace GarreTix.Ribbon.RibbonForms;

/// <summary>
/// Base of the windows that carry a ribbon (the main window).
/// </summary>
public class RibbonForm : Form
{
}
