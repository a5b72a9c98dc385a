namespace GarreTix.Ribbon.RibbonForms;

/// <summary>
/// Base of the windows that carry a ribbon (the main window). It holds the window's own title bar,
/// RibbonTitle, with the quick-access buttons; full screen hides it through TitleBarVisible.
/// </summary>
public class RibbonForm : Form
{
    private readonly RibbonTitle ribbonTitle = new();
    private bool titleBarVisible = true;

    public RibbonForm()
    {
        ribbonTitle.TitleBarColorChanged += (s, e) => OnTitleBarColorChanged(EventArgs.Empty);
        Controls.Add(ribbonTitle);
    }

    [System.ComponentModel.Browsable(false)]
    public RibbonTitle RibbonTitle => ribbonTitle;

    public bool TitleBarVisible
    {
        get => titleBarVisible;
        set { titleBarVisible = value; ribbonTitle.Visible = value; }
    }

    public Color TitleBarColor
    {
        get => ribbonTitle.TitleBarColor;
        set => ribbonTitle.TitleBarColor = value;
    }

    public Color TitleBarForeColor
    {
        get => ribbonTitle.TitleBarForeColor;
        set => ribbonTitle.TitleBarForeColor = value;
    }

    protected virtual void OnTitleBarColorChanged(EventArgs e)
    {
    }

    protected override void OnLoad(EventArgs e)
    {
        // Last in the collection is docked first: the title bar stays above the ribbon.
        ribbonTitle.SendToBack();
        base.OnLoad(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        ribbonTitle.Invalidate();
    }
}
