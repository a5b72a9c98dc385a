using System.ComponentModel;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// The full-window page of a page tab (the File page): a menu on the left and, right of it, the
/// content of the menu item that is open.
/// </summary>
public class RibbonPage : UserControl
{
    private RibbonBar owner;

    public RibbonPage()
    {
        Menu = new RibbonPageMenu { Owner = this, Dock = DockStyle.Left, Width = 180 };
        ContentPanel = new Panel { Dock = DockStyle.Fill };
        Controls.Add(ContentPanel);
        Controls.Add(Menu);
        Visible = false;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonBar Owner
    {
        get => owner;
        set
        {
            owner = value;
            foreach (var content in ContentPanel.Controls.OfType<BaseMenuPageContent>())
                content.Owner = value;
        }
    }

    public RibbonPageMenu Menu { get; }

    public Panel ContentPanel { get; }

    /// <summary>Shows the content of a menu item right of the menu.</summary>
    public void ShowContent(BaseMenuPageContent content)
    {
        foreach (Control control in ContentPanel.Controls)
            control.Visible = control == content;
        if (content == null)
            return;
        if (content.Parent != ContentPanel)
        {
            content.Dock = DockStyle.Fill;
            ContentPanel.Controls.Add(content);
        }
        content.Owner ??= owner;
        content.Visible = true;
    }
}
