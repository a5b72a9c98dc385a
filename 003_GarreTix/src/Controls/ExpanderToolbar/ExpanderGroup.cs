/*
 * Holds a group's buttons and keeps each button's Group back-reference in step with the list:
 * adding sets it to this group, and removing or clearing sets it to null, which lets the toolbar
 * find a button's group from the button alone.
 */
using System.Collections.Generic;

namespace GarreTix.Controls.ExpanderToolbar;

/// <summary>A titled group of toolbox buttons, shown expanded or collapsed under its title bar.</summary>
public class ExpanderGroup(string name)
{
    public string Name { get; set; } = name;
    public string Title { get; set; } = name;
    public ButtonListStyle Style { get; set; } = ButtonListStyle.IconTextRow;
    public bool Visible { get; set; } = true;
    public bool Expanded { get; set; } = true;
    public object Tag { get; set; }
    public List<Button> Buttons { get; } = new();
    /// <summary>The group's own icon size; 0 leaves the toolbar's.</summary>
    public int IconSize { get; set; }
    public bool ShowName { get; set; } = true;

    public void ClearButtons()
    {
        foreach (var button in Buttons)
            button.Group = null;
        Buttons.Clear();
    }
    /// <summary>
    /// Both are set by the toolbar's layout in content coordinates, before the scroll offset is
    /// applied.
    /// </summary>
    public Rectangle Bounds { get; set; }
    public Rectangle TitleBounds { get; set; }
    public GroupDrawingInformation DrawingInformation { get; } = new();

    public Button AddButton(Button button)
    {
        button.Group = this;
        Buttons.Add(button);
        return button;
    }

    public void RemoveButton(Button button)
    {
        // A button not in this list keeps its Group.
        if (Buttons.Remove(button))
            button.Group = null;
    }

    public Button FindButton(string name) => Buttons.FirstOrDefault(b => b.Name == name);
}
