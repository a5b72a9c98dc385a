using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Drawing;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing
{
	/// <summary>
	/// Class defining a freehand drawing.
	/// </summary>
	[Serializable]
	public class StrokeItem : DrawingItem
	{
		/// <summary>
		/// Widths start equal, so a new stroke is drawn as a widened path with round joins and
		/// caps.
		/// </summary>
		private int strokeStartWidth = 10;
		private int strokeEndWidth = 10;
		/// <summary>
		/// Original bounds and points are the reference shape that every resize scales from, so
		/// repeated resizes do not compound rounding.
		/// </summary>
		private RectangleF originalBounds;
		private PointF[] originalPoints;
		private PointF[] points;

        /// <summary>
        /// GraphicsPath is not serializable; it is rebuilt lazily in DrawElement after
        /// deserialization or any geometry change.
        /// </summary>
        [NonSerialized]
		private GraphicsPath pathCache;


		/// <summary>
		/// Gets the name of this type as it is in the xml.
		/// </summary>
		/// <value>The name of the type.</value>
		public override string TypeName
		{
			get { return "drawing-stroke"; }
		}


		/// <summary>
		/// Gets or sets the original bounds.
		/// </summary>
		/// <value>The original bounds.</value>
		[Comparable]
		public RectangleF OriginalBounds
		{
			get { return originalBounds; }
			set
			{
				if (originalBounds != value && !IsLockedInstance())
				{
					originalBounds = value;
					OnPropertyChanged(value);
				}
			}
		}


		/// <summary>
		/// Gets or sets the original points.
		/// </summary>
		/// <value>The original points.</value>
		[Comparable]
		public PointF[] OriginalPoints
		{
			get { return originalPoints; }
			set
			{
				// The comparison is by array reference, so mutating the existing array in place
				// neither raises a change nor clears the cached path.
				if (originalPoints != value && !IsLockedInstance())
				{
					originalPoints = value;
					OnPropertyChanged(value);
					ClearPathCache();
				}
			}
		}


		/// <summary>
		/// Gets or sets the points.
		/// </summary>
		/// <value>The points.</value>
		[Comparable]
		public PointF[] Points
		{
			get { return points; }
			set
			{
				if (points != value && !IsLockedInstance())
				{
					points = value;
					OnPropertyChanged(value);
					// Assigning Points also resets the reference shape to a copy, so the next
					// resize scales from the newly set geometry.
					originalPoints = points.ToArray();
					originalBounds = DrawingUtils.GetBoundsOfPoints(originalPoints);
					ClearPathCache();
				}
			}
		}


		/// <summary>
		/// Gets or sets the width of the stroke at the start.
		/// </summary>
		/// <value>The width of the stroke start.</value>
		[Comparable]
		public int StrokeStartWidth
		{
			get { return strokeStartWidth; }
			set
			{
				if (strokeStartWidth != value && !IsLockedInstance())
				{
					strokeStartWidth = value;
					OnPropertyChanged(value);
					ClearPathCache();
				}
			}
		}


		/// <summary>
		/// Gets or sets the width of the stroke at the end.
		/// </summary>
		/// <value>The width of the stroke end.</value>
		[Comparable]
		public int StrokeEndWidth
		{
			get { return strokeEndWidth; }
			set
			{
				if (strokeEndWidth != value && !IsLockedInstance())
				{
					strokeEndWidth = value;
					OnPropertyChanged(value);
					ClearPathCache();
				}
			}
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="StrokeItem"/> class
		/// </summary>
		protected StrokeItem()
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="StrokeItem" /> class.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <param name="uid">The uid.</param>
		/// <param name="name">The name.</param>
		public StrokeItem(Project project, string uid, string name)
			: base(project, uid, name)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="T:StrokeItem"/> class.
		/// </summary>
		/// <param name="project">The project.<see cref="Project"/></param>
		/// <param name="stroke">The stroke.<see cref="Stroke"/></param>
		/// <param name="uid">The uid.</param>
		/// <param name="name">The name.</param>
		public StrokeItem(Project project, Stroke stroke, string uid, string name)
			: base(project, uid, name)
		{
			// Two separate copies keep the reference shape independent of later changes to the
			// live points.
			originalPoints = stroke.Points.ToArray();
			originalBounds = DrawingUtils.GetBoundsOfPoints(originalPoints);

			points = stroke.Points.ToArray();
			// Bounds come from the stroke itself, not from the points, and may differ from
			// originalBounds.
			bounds = stroke.GetBounds();
		}


		/// <summary>
		/// Disposes the cached path before dropping it, because GraphicsPath holds a native GDI+
		/// handle.
		/// </summary>
		private void ClearPathCache()
		{
			if (pathCache != null) pathCache.Dispose();
			pathCache = null;
		}


		/// <summary>
		/// Draws the element.
		/// </summary>
		/// <param name="drawer">The 
		/// drawer.<see cref="DiagramDrawer"/></param>
		/// <param name="param">The 
		/// param.<see cref="DrawingParameters"/></param>
		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			if (pathCache == null)
			{
				pathCache = new GraphicsPath();
				// Only equal widths are widened into an outline; with differing widths the bare
				// centre line is drawn.
				if (strokeStartWidth == strokeEndWidth)
				{
					pathCache.AddLines(points);
					pathCache.Flatten();
					// Flattening first turns any curves into line segments before the pen widens
					// the path.
					pathCache.Widen(new Pen(Color.Black, strokeStartWidth) { LineJoin = LineJoin.Round, StartCap = LineCap.Round, EndCap = LineCap.Round });
				}
				else
				{
					pathCache.AddLines(points);
				}
			}

			// Shadow, then border, then background: later calls paint over earlier ones.
			drawer.DrawPathShadow(Style, pathCache, bounds);
			drawer.DrawPathBorder(Style, pathCache, bounds);
			drawer.DrawPathBackground(Style, pathCache, bounds);
		}


		/// <summary>
		/// Sets the default size.
		/// </summary>
		public override void SetDefaultSize()
		{
		}


		/// <summary>
		/// Called when [bounds changed].
		/// </summary>
		/// <param name="previousBounds">The previous bounds.</param>
		public override void OnBoundsChanged(RectangleF previousBounds)
		{
			base.OnBoundsChanged(previousBounds);

			if (points != null)
			{
				// Example: original bounds (10,10,100,50) and new bounds (20,15,200,50) give
				// offset (10,5) and inflation (100,0).
				PointF offset = new PointF(bounds.X - originalBounds.X, bounds.Y - originalBounds.Y);
				SizeF inflation = new SizeF(bounds.Width - originalBounds.Width, bounds.Height - originalBounds.Height);
				// Skips rescaling for zero or negative sizes, which would collapse the points or
				// divide by zero when scaling.
				if (bounds.Width > 0 && bounds.Height > 0 && bounds.Width + inflation.Width != 0 && bounds.Height + inflation.Height != 0)
				{
					// Goes through the Points setter, which also resets originalPoints and
					// originalBounds to the scaled result.
					this.Points = DrawingUtils.OffsetAndInflatePoints(originalPoints, offset, inflation, originalBounds);
				}
			}
		}


		/// <summary>
		/// Saves the details.
		/// </summary>
		/// <param name="sxw">The writer.<see cref="SimXmlWriter"/></param>
		public override void SaveDetails(SimXmlWriter sxw)
		{
			XmlTextWriter xw = sxw.Writer;
			xw.WriteStartElement(TypeName);
			// Widths are written with the invariant culture so files load the same under any
			// locale.
			xw.WriteAttributeString("start-width", strokeStartWidth.ToString(CultureInfo.InvariantCulture));
			xw.WriteAttributeString("end-width", strokeEndWidth.ToString(CultureInfo.InvariantCulture));

			xw.WriteStartElement("points");
			foreach (PointF p in Points)
			{
				xw.WriteStartElement("point");
				xw.WriteAttributeString("x", p.X.ToString(SimXmlWriter.InvariantNumberFormat));
				xw.WriteAttributeString("y", p.Y.ToString(SimXmlWriter.InvariantNumberFormat));
				xw.WriteEndElement();
			}
			xw.WriteEndElement();

			SaveDrawingItemCommon(sxw);

			xw.WriteEndElement();

			// Style is written after the stroke element closes, as a sibling rather than a child.
			SimXmlWriter.SaveStyle(xw, ModelElement);
		}


		/// <summary>
		/// Loads the concrete only item.
		/// </summary>
		/// <param name="elem">The element.<see cref="XElement"/></param>
		/// <param name="project">The project.<see cref="Project"/></param>
		/// <param name="id">The id.</param>
		/// <returns>PolygonItem.</returns>
		public static PolygonItem LoadConcreteOnlyItem(XElement elem, Project project, string id)
		{
			// Returns a PolygonItem with an empty name; the element data is not read here.
			return new PolygonItem(project, id, "");
		}


		/// <summary>
		/// Loads the item details.
		/// </summary>
		/// <param name="reader">The reader.<see cref="SimXmlReader"/></param>
		/// <param name="xElem">The element.<see cref="XElement"/></param>
		public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
		{
			XElement strokeElem = xElem.Element("drawing-stroke");

			// A missing or unparsable width falls back to 1, not the field default of 10.
			strokeStartWidth = XmlUtils.GetValue(strokeElem.Attribute("start-width")).ParseIntInvariant(1);
			strokeEndWidth = XmlUtils.GetValue(strokeElem.Attribute("end-width")).ParseIntInvariant(1);

			foreach (XElement pointElem in strokeElem.Element("points").Elements("point"))
			{
				float x = XmlUtils.GetValue(pointElem.Attribute("x")).ParseFloatInvariant(0f);
				float y = XmlUtils.GetValue(pointElem.Attribute("y")).ParseFloatInvariant(0f);
				PointF pnt = new PointF(x, y);
				// Each point rebuilds the whole array through the setter, so loading n points
				// copies O(n²) elements and resets the reference shape each time.
				List<PointF> l = Points == null ? new List<PointF>() : this.Points.ToList();
				l.Add(pnt);
				Points = l.ToArray();
			}

			// Common drawing details are read from the stroke element, matching where
			// SaveDrawingItemCommon writes them.
			LoadDrawingCommonDetails(strokeElem);
		}


		/// <summary>
		/// Sets the details from the element.
		/// </summary>
		/// <param name="reader">The reader.<see cref="SimXmlReader"/></param>
		/// <param name="xElem">The element.<see cref="XElement"/></param>
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{
		}


		/// <summary>
		/// Gets the graphics path.
		/// </summary>
		/// <returns>GraphicsPath.</returns>
		public override GraphicsPath GetGraphicsPath()
		{
			// Returns the bare centre line without widening, and a new instance each call that the
			// caller must dispose.
			GraphicsPath gp = new GraphicsPath();
			gp.AddLines(points);
			return gp;
		}
	}
}
