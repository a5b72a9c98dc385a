/*
 * Draws a sprint as a hexagon whose orientation follows IsVertical, and saves that flag as the
 * vertical attribute of a sprint child element. The drawing code and the outline path build the
 * same points, so the outline matches the painted shape. Layout uses the standard centred layout.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Belongs.Actions;
using ElleRen.Synchro.Synchronization.Concrete.Rules;

namespace ElleRen.Core.DiagramItems.UserStories
{
	[Serializable]
	public class ConcreteSprint: ConcreteEntity<Sprint>, IOrientationSwitchable
	{
		[ElleRen.Core.Projecting.Comparison.Comparable]
		public virtual bool IsVertical
		{
			get { return isVertical; }
			set
			{
				// Setting the same value, or any value on a locked instance, does nothing; a real
				// change raises the property change and invalidates the layout.
				if (isVertical!=value && !this.IsLockedInstance())
				{
					isVertical = value;
					 OnPropertyChanged(value, "IsVertical");
					 InvalidateLayout();
				}
			}
		}
		private bool isVertical = true;

		public ConcreteSprint(Sprint item): base(item) { }
		public ConcreteSprint(Sprint item, RectangleF bounds): base(item, bounds) { }
		protected ConcreteSprint() { }

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			ItemStyle style = param.GetStyle(Style);

			RectangleF bounds = Bounds;

			// The corner depth is half the height, truncated to an int and capped at 20: a height
			// of 31.7 gives 31 / 2 = 15, while a height of 60 gives 20.
			PointF[] shapePoints= this.IsVertical ?
				ShapeLibrary.GetVerticalHexagonShapePoints(bounds, Math.Min(20, (int)bounds.Height / 2)) :
				ShapeLibrary.GetHorizontalHexagonShapePoints(bounds, Math.Min(20, (int)bounds.Height / 2));

			// Shadow, background, border and then the name are drawn in this order, so each later
			// layer is painted over the earlier ones.
			drawer.DrawPolygonShadow(style, shapePoints, Bounds);
			drawer.DrawPolygonBackground(style, shapePoints, Bounds);
			drawer.DrawPolygonBorder(style, shapePoints, Bounds);
			DrawName(drawer, param);
		}

		protected override GraphicsPath GetElementOutlinePath()
		{
			RectangleF bounds = Bounds;

			PointF[] shapePoints = this.IsVertical ?
				ShapeLibrary.GetVerticalHexagonShapePoints(bounds, Math.Min(20, (int)bounds.Height / 2)) :
				ShapeLibrary.GetHorizontalHexagonShapePoints(bounds, Math.Min(20, (int)bounds.Height / 2));

			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(shapePoints);
			return path;
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			return CalculateStandardCenterLayout(drawer);
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
			var sprintElem = elem.Element("sprint");
			if (sprintElem != null)
			{
				// Goes through the IsVertical setter, so a locked instance keeps its value; when
				// the sprint element is absent, the current value is kept, which is true for a new
				// instance.
				IsVertical = SimXmlReader.GetBoolean(sprintElem.Attribute("vertical"));
			}
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
			var writer = sxw.Writer;

			writer.WriteStartElement("sprint");
			writer.WriteAttributeString("vertical", SimXmlWriter.BooleanToString(IsVertical));
			writer.WriteEndElement();       // end sprint
		}
		#region ISimlSerializable Members

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
		#endregion
	}
}
