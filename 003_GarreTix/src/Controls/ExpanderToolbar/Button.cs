using ElleRen.Svg;

namespace GarreTix.Controls.ExpanderToolbar;

/// <summary>
/// A tool of the toolbox: its name, caption, icon, shortcut and the tool object it starts. A
/// checked button is the tool in use; a locked one stays in use after it has been used once.
/// </summary>
public class Button
{
    public Button()
    {
    }

    public Button(string name, string caption, AnyImage icon, object tool, Keys shortcutKeys = Keys.None)
    {
        Name = name;
        Caption = caption;
        Icon = icon;
        Tool = tool;
        ShortcutKeys = shortcutKeys;
    }

    public string Name { get; set; }
    public string Caption { get; set; }
    public string Text { get => Caption; set => Caption = value; }
    public AnyImage Icon { get; set; }
    public object Tool { get; set; }
    public Keys ShortcutKeys { get; set; }
    public object Tag { get; set; }
    public int Priority { get; set; }
    public bool Checked { get; set; }
    public bool Locked { get; set; }
    public bool Visible { get; set; } = true;
    public Rectangle Bounds { get; set; }
    public ExpanderGroup Group { get; internal set; }

    public override string ToString() => Caption ?? Name;
}
