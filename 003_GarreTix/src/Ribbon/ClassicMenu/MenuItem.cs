/*
 * Abstract base holding a menu entry's name, caption, condition text and visibility flag, which
 * defaults to true.
 */
namespace GarreTix.Ribbon.ClassicMenu;

public abstract class MenuItem
{
	public string Name { get; set; }
	public string Caption { get; set; }
    public string Condition { get; set; }
	private bool visible = true;

	public bool Visible
    {
        get { return visible; }
        set { visible = value; }
    }

    public MenuItem()
    {
    }

    /// <summary>
    /// Reuses the name as the caption and keeps the item visible.
    /// </summary>
    public MenuItem(string name) : this(name, name, true)
    {
    }
    
    public MenuItem(string name, string caption, bool visible = true)
    {
        Name = name;
        Caption = caption;
        Visible = visible;
    }
}
