/*
 * A drawn button that shows an icon, a text or both, painted in layers over a hover background
 * when the pointer is on it.
 */
using System.Drawing;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Svg;

namespace GarreTix.Controls.DrawnControls;

public class DrawnButton : DrawnControl
{
    public string Text { get; set; }
    public AnyImage Icon { get; set; }

    public Font Font { get; set; }

    public DrawnButton(IDrawingProcessor owner) : base(owner)
    {
    }
    public DrawnButton(IDrawingProcessor owner, string name, string text) : this(owner)
    {
        Name = name;
        Text = text;
    }
    public DrawnButton(IDrawingProcessor owner, string name, AnyImage icon) : this(owner)
    {
        Name = name;
        Icon = icon;
    }

    public override string ToString()
    {
        return Name;
    }

    public override void Draw(Graphics g, bool isHover, Color? accentColor = null)
    {
        // The layers paint in order: hover background first, then the icon, then the text on top.
        if (isHover)
        {
            ApplicationRenderer.GetRenderer(g).DrawButtonHover(g, Bounds);
        }

        if (Icon != null)
        {
            var iconBounds = Bounds;
            // The icon is inset 2 pixels on each side, so a 100 by 20 button draws a 96 by 16 icon
            // tinted with the accent color.
            iconBounds.Inflate(-2, -2);
            Icon.Draw(g, iconBounds, Dpi, accentColor: accentColor);
        }

        if (!string.IsNullOrWhiteSpace(Text))
        {
            using (var brush = new SolidBrush(ApplicationRenderer.BasicStyle.ButtonForeColor))
            {
                // Whitespace-only text draws nothing; without a Font of its own, the style's
                // zoomed button font is used.
                g.DrawString(Text, Font ?? ApplicationRenderer.BasicStyle.ZoomedButtonFont, brush, Bounds, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            }
        }
    }
}
