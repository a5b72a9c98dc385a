using GarreTix.Ribbon.RibbonControl;

namespace GarreTix.Ribbon.RibbonForms;

/// <summary>
/// The ribbon window's own title bar: a strip at the top of the form in TitleBarColor holding the
/// quick-access command buttons (TitleCommandsGroup, on a small ribbon of its own) and the form's
/// caption.
/// </summary>
public class RibbonTitle : Control
{
    private Color titleBarColor = Color.DodgerBlue;
    private Color titleBarForeColor = Color.Black;

    public RibbonTitle()
    {
        Dock = DockStyle.Top;
        Height = 30;
        DoubleBuffered = true;
        TitleCommandsGroup = new RibbonGroup("QuickAccess") { Layout = RibbonGroupLayout.LeftRight };
        var tab = new RibbonTab("QuickAccess");
        TitleRibbon = new RibbonBar { IsTitleBarRibbon = true, Dock = DockStyle.Left, Width = 0, ShowCollapseButton = false, AllowTabMenus = false };
        TitleRibbon.Header.Visible = false;
        TitleRibbon.AddTab(tab);
        tab.AddGroup(TitleCommandsGroup);
        Controls.Add(TitleRibbon);
        BackColor = titleBarColor;
    }

    /// <summary>The small ribbon that holds the quick-access group.</summary>
    public RibbonBar TitleRibbon { get; }

    /// <summary>The quick-access command buttons.</summary>
    public RibbonGroup TitleCommandsGroup { get; }

    /// <summary>The window's main ribbon, whose style the quick-access ribbon follows.</summary>
    public RibbonBar AssociatedRibbon { get; set; }

    public event EventHandler TitleBarColorChanged;

    public Color TitleBarColor
    {
        get => titleBarColor;
        set
        {
            titleBarColor = value;
            BackColor = value;
            Invalidate();
            TitleBarColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public Color TitleBarForeColor
    {
        get => titleBarForeColor;
        set { titleBarForeColor = value; Invalidate(); }
    }

    public void ClearCommandButtons()
    {
        TitleCommandsGroup.Items.Clear();
        UpdateLayout();
    }

    public void AddCommandButton(RibbonItem item)
    {
        // A leading separator is kept: it divides the built items from the fixed ones.
        TitleCommandsGroup.AddItem(item, false);
    }

    public void RemoveCommandButton(RibbonItem item)
    {
        if (item != null && TitleCommandsGroup.Items.Remove(item))
            UpdateLayout();
    }

    /// <summary>Sizes the quick-access ribbon to its buttons and redraws the bar.</summary>
    public void UpdateLayout()
    {
        if (AssociatedRibbon != null)
            TitleRibbon.Style = AssociatedRibbon.Style;
        int itemWidth = TitleRibbon.ScaledSmallIconSize.Width + 8;
        TitleRibbon.Width = TitleCommandsGroup.Items.Count(i => i.Visible) * itemWidth + 8;
        TitleRibbon.NotifyLayoutChange();
        Invalidate(true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        string caption = FindForm()?.Text ?? Text;
        var bounds = Rectangle.FromLTRB(TitleRibbon.Right + 8, 0, Width - 8, Height);
        TextRenderer.DrawText(e.Graphics, caption, Font, bounds, titleBarForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
    }
}
