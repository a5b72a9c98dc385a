/*
 * Draws a rounded check box. A checked box gets the active marker fill with a check mark in the
 * list background color; an unchecked one gets the list background fill and a list border. Any
 * hover drawing comes after the fill and before the mark or border, so those stay on top.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Common.Gui.Rendering;

public static class UIDrawingUtils
{
	public static void DrawCheckBox(Graphics g, Rectangle bounds, bool value, bool isHover = false, Zoomer? scaler = null)
	{
		// With no Zoomer given, a new Zoomer(1f) is used for the rounding and check sizes.
		scaler ??= new Zoomer(1f);
		
		var path = ((RectangleF) bounds).GetRoundRectPath((float) scaler.Scale(ApplicationRenderer.BasicStyle.DefaultRounding));
		if (value)
			g.FillPath(new SolidBrush(ApplicationRenderer.BasicStyle.ActiveItemMarkerColor), path);
		else
			g.FillPath(new SolidBrush(ApplicationRenderer.BasicStyle.ListBackgroundColor), path);

		if (isHover)
			ApplicationRenderer.GetRenderer(g).DrawListHover(g, Rectangle.Round(bounds));

		if (value)
			g.DrawCheck(Rectangle.Round(bounds), scaler.Scale(4), ApplicationRenderer.BasicStyle.ListBackgroundColor);

		if (!value)
			g.DrawPath(new Pen(ApplicationRenderer.BasicStyle.ListBorderColor), path);
		
	}
}
