using System.Windows.Forms;
using System.Drawing;

namespace ElleRen.DiagramControl.ContextToolbar;

/// <summary>
/// Bounds and ContextBounds are fixed at construction; handlers read them but cannot reassign them.
/// </summary>
public class CustomPaintEventArgs : PaintEventArgs {
    #region properties

    public Rectangle Bounds { get; private set; }
    public Rectangle ContextBounds { get; private set; }

    #endregion

    #region constructors

    public CustomPaintEventArgs(Graphics graphics, Rectangle clipRect, Rectangle bounds, Rectangle contextBounds) : base(graphics, clipRect) {
        Bounds = bounds;
        ContextBounds = contextBounds;
    }

    #endregion
}

public class CustomButtonPaintEventArgs : CustomPaintEventArgs 
{
	public IContextToolbarButton Button { get; private set; }
    public bool IsHover { get; private set; }

	/// <summary>
	/// ContextBounds is always Rectangle.Empty for a button; only Bounds locates what is being
	/// painted.
	/// </summary>
	public CustomButtonPaintEventArgs(Graphics graphics, Rectangle clipRect, Rectangle bounds, IContextToolbarButton button, bool isHover) : base(graphics, clipRect, bounds, Rectangle.Empty)
	{
        IsHover = isHover;
		Button = button;
	}
}

/// <summary>
/// Paints a part of the context toolbar (its background, panel or description) in place of the default drawing.
/// </summary>
public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);

/// <summary>
/// Paints a button of the context toolbar (or its close button) in place of the default drawing.
/// </summary>
public delegate void CustomButtonPaintEventHandler(object sender, CustomButtonPaintEventArgs e);
