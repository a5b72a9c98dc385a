/*
 * Draws and hit-tests a SysML frame on a diagram: a rectangle with a title tab in its top-left
 * corner that shows the frame type text followed by the displayed name. CalculateLayout measures
 * both texts to size titleBounds, and DrawElement reruns it whenever the layout is invalidated or
 * the layout hash has changed, so the tab is sized before it is drawn. When the model element is a
 * diagram frame, the element reports order index 0, refuses moving and joint selection, and
 * accepts only activity parameter nodes as children. Hit testing counts a fixed strip at the
 * top-left and a band along the border, not the interior.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteSysMLFrame : ConcreteEntity<SysMLFrame>
		{
			private RectangleF titleBounds;
			public RectangleF TitleBounds
			{
				get { return titleBounds; }
			}

			public override bool IsRotationSupported
			{
				get { return false; }
			}

			public override int OrderIndex
			{
				get
				{
					//so that it always appears in the back
					if(ModelElement.IsDiagramFrame)
						return 0;
					return base.OrderIndex;
				}
				// Setting still stores the value in the base, so it takes effect again once the
				// element is no longer a diagram frame.
				set { base.OrderIndex = value; }
			}

			protected ConcreteSysMLFrame()
			{
			}

			public ConcreteSysMLFrame(SysMLFrame umlFrame)
				: base(umlFrame)
			{
			}

			public ConcreteSysMLFrame(SysMLFrame umlFrame, RectangleF bounds)
				: base(umlFrame, bounds)
			{
			}


			public override RectangleF GetDefaultBounds()
			{
				return new RectangleF(0, 0, 300, 200);
			}

			protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
			{
				// Recomputing here keeps titleBounds current before the tab path below is built
				// from it.
				if(LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
					CalculateLayout(drawer);

				if(param.IsSelected)
					drawer.DrawRectangle(drawer.SelectionPen, Bounds);
				if(param.IsHover)
					drawer.DrawRectangle(drawer.HoverPen, Bounds);

				// The tab outline runs from bottom-left along the bottom to 10 short of the right
				// edge, slants up to the right edge at half height, then goes up and back along
				// the top; for titleBounds 0,0,100,20 the points are
				// (0,20),(90,20),(100,10),(100,0),(0,0).
				GraphicsPath titlePath = new GraphicsPath();
				titlePath.AddLine(titleBounds.Left, titleBounds.Bottom, titleBounds.Right - 10, titleBounds.Bottom);
				titlePath.AddLine(titleBounds.Right - 10, titleBounds.Bottom, titleBounds.Right, titleBounds.Top + titleBounds.Height / 2);
				titlePath.AddLine(titleBounds.Right, titleBounds.Top + titleBounds.Height / 2, titleBounds.Right, titleBounds.Top);
				titlePath.AddLine(titleBounds.Right, titleBounds.Top, titleBounds.Left, titleBounds.Top);

				drawer.DrawPathBackground(Style, titlePath, bounds);
				drawer.DrawPathBorder(Style, titlePath, bounds);

				drawer.DrawString(ModelElement.FrameTypeText, Style.StrongTextStyle, Rectangle.Round(titleBounds),
								  new StringFormat()
								  {
									  LineAlignment = StringAlignment.Center,
									  Alignment = StringAlignment.Near
								  });
				// The name is drawn just right of the type text, shifted by that text's measured
				// width and narrowed by the same amount.
				float typeSize = drawer.Graphics.MeasureString(ModelElement.FrameTypeText, Style.StrongTextStyle.Font).Width;
				drawer.DrawString(GetDisplayedName(), Style.TextStyle,
								  new RectangleF(titleBounds.X + typeSize, titleBounds.Y, titleBounds.Width - typeSize, titleBounds.Height),
								  new StringFormat()
								  {
									  LineAlignment = StringAlignment.Center,
									  Alignment = StringAlignment.Near
								  });

				drawer.DrawRectangle(Style.Border.BorderPen, Bounds);
			}

			public override string GetDisplayedName()
			{
				// With parameters, the shown name is Name plus the parameter string that
				// Frame<ConcreteUmlFrame>.GetParameterString builds; otherwise the base name is
				// used.
				List<UmlActivityParameterNode> parameterNodes = ModelElement.Parameters.ToList();
				if (parameterNodes.Count > 0)
				{
					return Name + Frame<ConcreteUmlFrame>.GetParameterString(parameterNodes);
				}
				return base.GetDisplayedName();
			}

			protected override void CalculateLayout(DiagramDrawer drawer)
			{
				base.CalculateLayout(drawer);

				// The type text gets the frame width minus 20 and the name gets what is left after
				// the type width minus 20; the tab is both widths plus 15 wide and the taller text
				// plus 5 high, capped at the frame height, so type 40x14 and name 60x16 in a
				// 300x200 frame give a 115x21 tab.
				SizeF typeSize = drawer.MeasureString(Style.StrongTextStyle,
				                                      ModelElement.FrameType != null
				                                      	? ModelElement.FrameType.Code + " "
				                                      	: "",
				                                      bounds.Width - 20);

				SizeF nameSize = drawer.MeasureString(Style.TextStyle, GetDisplayedName(),
				                                      bounds.Width - typeSize.Width - 20);

				titleBounds = new RectangleF(Bounds.Left, Bounds.Top,
				                             typeSize.Width + nameSize.Width + 15,
				                             Math.Min(Math.Max(typeSize.Height, nameSize.Height) + 5, bounds.Height));
			}
	
			public override void SaveDetails(SimXmlWriter sxw)
			{
			}

			public override bool ContainsPoint(Point point, bool ignoreLabels)
			{
				// This hit area is independent of the measured titleBounds: at most 150 wide, or
				// the frame width minus 20 when narrower (a 100-wide frame gives 80), and 20 high.
				RectangleF titleRect = new RectangleF(Bounds.Left, Bounds.Top, Math.Min(150, Bounds.Width - 20), 20);
				if (titleRect.Contains(point))
					return true;

				GraphicsPath rectPath = new GraphicsPath();
				rectPath.AddRectangle(bounds);

				// Outside the title strip only points near the outline hit, through an 8-wide pen,
				// so clicks in the interior reach items inside the frame.
				return rectPath.IsOutlineVisible(point, new Pen(Color.Black, 8) { Alignment = PenAlignment.Inset });
			}

			public override bool ContainsPointOnBackground(Point point)
			{
				// As background the whole rectangle counts, unlike ContainsPoint.
				return Bounds.Contains(point);
			}
			public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
			{
			}

            public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
			{
			}

			public override bool IsInContainerMainArea(Point location)
			{
				// A point on the title tab is not in the main area, so the tab is not treated as
				// room for nested items.
				if (titleBounds.Contains(location))
					return false;
				return base.IsInContainerMainArea(location);
			}

            public override bool CanBeUsedAsContainerFor(IConcreteDiagramElement element)
			{
				// A diagram frame accepts only parameter nodes; other frames defer to the base
				// rules.
				if (ModelElement.IsDiagramFrame)
					return element is ConcreteUmlActivityParameterNode;

				return base.CanBeUsedAsContainerFor(element);
			}

			public override bool IsAllowedMoving()
			{
				// A diagram frame stays where it is and, below, cannot join a multiple selection.
				if (ModelElement.IsDiagramFrame)
					return false;
				return true;
			}

			public override bool CanBeSelectedTogetherWithOthers()
			{
				if (ModelElement.IsDiagramFrame)
					return false;
				return true;
			}
    }
}
