/*
 * Draws a diagram reference as a bordered box with a tab-shaped header naming the first associated
 * diagram, or the reference itself when none is associated. The body shows that diagram in
 * miniature, unless it is the diagram this element sits on. The class reads and writes no detail
 * data of its own, and only its parent diagram is refused as a drop target.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Special;

[Serializable]
public class ConcreteDiagramReference : ConcreteEntity<DiagramReference>
{
	protected ConcreteDiagramReference() { }

	public ConcreteDiagramReference(DiagramReference item) : base(item) { }

	public ConcreteDiagramReference(DiagramReference item, RectangleF bounds) : base(item, bounds) { }

	/// <summary>
	/// A 300 by 200 box leaves room for the fixed 25-unit top offset and 5-unit margins that
	/// DrawElement uses for the embedded diagram.
	/// </summary>
	public override RectangleF GetDefaultBounds()
	{
		return new RectangleF(0, 0, 300, 200);
	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		var style = param.GetStyle(Style);
		var item = ModelElement;
		var rect = Bounds;
		var name = item.AssociatedDiagrams.Count > 0 ? item.AssociatedDiagrams[0].Name : item.Name;
		var txtSize = drawer.MeasureString(style.TextStyle, name, rect.Width);

		// The header hugs the measured text: for example, text measuring 80 by 14 with 4 units of
		// padding on each side gives a 90 by 24 header anchored at the element's top-left corner.
		var headerRect = new RectangleF(rect.Left, rect.Top,
			txtSize.Width + 2 + style.Padding.Horizontal,
			txtSize.Height + 2 + style.Padding.Vertical);

		var txtRect = new RectangleF(headerRect.Left + 1, headerRect.Top + style.Padding.Top, txtSize.Width + 1, headerRect.Height + 1);

		// The tab outline runs along the bottom to 10 units short of the right edge, then slants
		// up to the middle of the right side and returns along the top. The left side stays open
		// because the outer rectangle's border covers it.
		var path = new GraphicsPath();
		path.AddLine(headerRect.Left, headerRect.Bottom, headerRect.Right - 10, headerRect.Bottom);
		path.AddLine(headerRect.Right - 10, headerRect.Bottom, headerRect.Right, headerRect.Top + headerRect.Height / 2);
		path.AddLine(headerRect.Right, headerRect.Top + headerRect.Height / 2, headerRect.Right, headerRect.Top);
		path.AddLine(headerRect.Right, headerRect.Top, headerRect.Left, headerRect.Top);

		// The shadow and background are painted first, so the header border, text and outer frame
		// drawn after them stay visible.
		drawer.DrawRectangleShadow(style, rect);
		drawer.DrawRectangleBackground(style, rect);
		drawer.DrawPathBorder(style, path, rect);
		drawer.DrawString(name, style.TextStyle, txtRect,
			new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near });
		drawer.DrawRectangle(style.Border.BorderPen, Bounds);

		if (item.AssociatedDiagrams.Count != 0)
		{
			var diagram = item.AssociatedDiagrams[0];
			// Skipping the parent diagram keeps a reference from drawing, inside itself, the
			// diagram that contains it.
			if (!ReferenceEquals(diagram, ParentDiagram))
			{
				// The inset is fixed rather than derived from the header height: the default 300
				// by 200 box yields a 290 by 170 area starting 25 units down.
				drawer.DrawAssignedDiagram(diagram, new RectangleF(rect.X + 5, rect.Y + 25, rect.Width - 10, rect.Height - 30));
			}
		}
	}

	public override void SaveDetails(SimXmlWriter sxw) { }

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

	public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

	public override bool CanBeDiagramDroppedToThisElement(Diagram diagram, string? name = null, bool insideContainerArea = false,
		PointF position = default)
	{
		//can't drop the parent diagram onto this reference
		return !ReferenceEquals(diagram, ParentDiagram);
	}
}
