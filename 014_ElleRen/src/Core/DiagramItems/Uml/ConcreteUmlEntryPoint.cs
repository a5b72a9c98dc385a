/*
 * Draws a UML entry point model element as a circle on a diagram. ApplyBoundsConstraints squares
 * the bounds, so the ellipse drawn by DrawElement and outlined by GetElementOutlinePath is a
 * circle, and GetUnrotatedPointOnBorder treats it as one. The XML save and load overrides add
 * nothing of their own. OnCreated attaches an ownerless element to the state machine of its
 * diagram.
 */
using System;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using GarreTix.Localization;
using System.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using GarreTix.Common.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.Uml
{
	[Serializable()]
	public class ConcreteUmlEntryPoint : ConcreteBorderNamedElement<UmlEntryPoint>
	{
		protected ConcreteUmlEntryPoint()
		{
		}

		public ConcreteUmlEntryPoint(UmlEntryPoint entryPoint)
			: base(entryPoint)
		{
		}

		public ConcreteUmlEntryPoint(UmlEntryPoint entryPoint, RectangleF bounds)
			: base(entryPoint, bounds)
		{
		}

		#region ConcreteItem Members
		override public RectangleF GetDefaultBounds()
		{
			// A fixed 30 by 30 square at the origin; GetAutoSize returns the same size at the
			// current position, ignoring the drawer and the name.
			return new RectangleF(0, 0, 30, 30);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
			// no additional details to save
		}
		#endregion

		#region Element Drawing and Outline
		override protected void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			ItemStyle style = param.GetStyle(Style);
			RectangleF bounds = Bounds;
			// Shadow, background, border and then the name are drawn in this order, so each layer
			// paints over the one before.
			drawer.DrawEllipseShadow(style, bounds);
			drawer.DrawEllipseBackground(style, bounds);
			drawer.DrawEllipseBorder(style, bounds);
			DrawName(drawer, param);
		}
		protected override GraphicsPath GetElementOutlinePath()
		{
			return ShapeLibrary.GetEllipsePath(Bounds);
		}
		#endregion

		#region Model Interaction
		public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
			// no details to set
		}

		public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
			// no additional details to load
		}
		#endregion

		protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
		{
			RectangleF marginBounds = GetMarginBounds();
			PointF center = marginBounds.GetCenterOfRectangle();
			float angle = GetAngleFromPerimeterPosition(perimeterPosition);
			// Half the margin width is the radius, which matches the border only because the
			// bounds are kept square. For example, margin bounds 0,0,30,30 give center 15,15 and
			// radius 15, and the point is rounded to whole pixels.
			return Point.Round(center.GetPointOnCircle(Convert.ToSingle(marginBounds.Width * 0.5F), angle));
		}

		public override void ApplyBoundsConstraints()
		{
			RectangleF bounds = Bounds;
			// The smaller side wins: 40 by 25 becomes 25 by 25 at the same top-left corner.
			float dimension = Math.Min(bounds.Width, bounds.Height);
			SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(dimension, dimension)), true);
		}

		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
		{
			return new RectangleF(X, Y, 30, 30);
		}

		public override void OnCreated()
		{
			base.OnCreated();
			// Only an element with no owner is attached, and only on a state machine diagram. An
			// existing owner is never replaced.
			if (ModelElement != null && ModelElement.Owner == null)
			{
				if (ParentDiagram is UmlStateMachineDiagram stateMachineDiagram)
				{
					ModelElement.Owner = stateMachineDiagram.StateMachineModel;
				}
			}
		}
	}
}
