/*
 * Defines a freehand stroke drawing element. It keeps the stroke's original points and their
 * bounding rectangle, plus a start and end width. Points live in a change-notifying list that
 * InitializeLists creates. Both the points and the widths round-trip through a "drawing-stroke"
 * XML element, written after the base class's "drawing" element. Width changes also invalidate the
 * layout of every instance, while point and bounds changes only raise a property change.
 */
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Drawing;


#region Using Directives
#endregion




[Serializable]
public class DrawingStroke : DrawingModelElement<ConcreteStroke>
{
  #region Attributes

	private RectangleF originalBounds;
	/// <summary>
	/// Created by InitializeLists rather than at declaration, so the OriginalPoints setter needs
	/// that call to have run first, or it dereferences null.
	/// </summary>
	private NotifyingList<PointF> originalPoints;


#endregion

  #region Properties

public override string TypeName
{
	get
	{
		return "drawing-stroke";
	}
}

[Comparable]
	public RectangleF OriginalBounds
	{
		get
		{
			return originalBounds;
		}
		set
		{
			if(originalBounds != value && !IsLocked())
			{
				originalBounds = value;
				OnPropertyChanged(value, "OriginalBounds");
			}
		}
	}

[Comparable]
	public IList<PointF> OriginalPoints
	{
		get
		{
			// Returns a fresh copy each time, so changes made to the returned list do not reach
			// the stored points.
			return originalPoints.ToList();
		}
		set
		{
			if(originalPoints != value && !IsLocked())
			{
				// Replaces the list's contents in place instead of swapping the list instance.
				originalPoints.Set(value, false);
				OnPropertyChanged(value, "OriginalPoints");
			}
		}
	}

/// <summary>
/// Combined view of the two widths. For example, with start 10 and end 4 it reads 0; setting 6
/// routes through both width setters, so each raises its own change and invalidates layout.
/// </summary>
[Comparable]
[ModelPart]
public int StrokeWidth
{
	get
	{
		if(strokeStartWidth != strokeEndWidth)
			return 0;
		return strokeStartWidth;
	}
	set
	{
		if(strokeStartWidth != value || strokeEndWidth != value)
		{
			if(!IsLocked())
			{
				StrokeStartWidth = value;
				StrokeEndWidth = value;
			}
		}
	}
}

[Comparable]
	public int StrokeStartWidth
	{
		get
		{
			return strokeStartWidth;
		}
		set
		{
			if(strokeStartWidth != value && !IsLocked())
			{
				strokeStartWidth = value;
				OnPropertyChanged(value, "StrokeStartWidth");
				// Width drives how instances are drawn, so every placed instance must recompute
				// its layout.
				InvalidateLayoutOfAllInstances();
			}
		}
	}

[Comparable]
	public int StrokeEndWidth
	{
		get
		{
			return strokeEndWidth;
		}
		set
		{
			if(strokeEndWidth != value && !IsLocked())
			{
				strokeEndWidth = value;
				OnPropertyChanged(value, "StrokeEndWidth");
				InvalidateLayoutOfAllInstances();
			}
		}
	}

#endregion

  #region Construction

/// <summary>
/// Both ends default to 10 for objects built in code; loading from XML overwrites these values.
/// </summary>
private int strokeStartWidth = 10;
private int strokeEndWidth = 10;

public DrawingStroke() {
}

/// <summary>
/// Initializes a new instance of the DrawingStroke class.
/// </summary>
/// <param name="project"></param>
/// <param name="name"></param>
public DrawingStroke(Project project, string name)
	: base(project, name)
{
}

/// <summary>
/// Initializes a new instance of the DrawingStroke class.
/// </summary>
/// <param name="project"></param>
/// <param name="id"></param>
/// <param name="name"></param>
public DrawingStroke(Project project, string name, string id)
	: base(project, name, id)
{
}

/// <summary>
/// Initializes a new instance of the DrawingStroke class.
/// </summary>
/// <param name="stroke"></param>
public DrawingStroke(Project project, string name, ElleRen.Drawing.Stroke stroke)
	: base(project, name)
{
	var points = stroke.Points.ToArray();
	// Points are set before the bounds, because the bounds are computed from the same array.
	OriginalPoints = points;
	OriginalBounds = DrawingUtils.GetBoundsOfPoints(points);
}

  #endregion

  #region Public Methods

public override void InitializeLists()
{
  base.InitializeLists();

  // The guard keeps an existing list and its contents if InitializeLists runs more than once.
  if (originalPoints == null) {
	  originalPoints = new NotifyingList<PointF>(this, "originalPoints");
  }
}

/// <summary>
/// Factory for the diagram-side representation, sized to the given bounds.
/// </summary>
public override ConcreteStroke CreateTypedDiagramElement(RectangleF bounds)
{
	return new ConcreteStroke(this, bounds);
}

public override void SaveDetail(XmlTextWriter xw)
{
  // The base writes its "drawing" element (the Text) first, so the two sibling elements appear in
  // that order.
  base.SaveDetail(xw);
  xw.WriteStartElement("drawing-stroke");
  xw.WriteAttributeString("original-bounds", XmlUtils.RectangleToString(originalBounds));
  // Invariant culture keeps the saved numbers independent of the user's locale.
  xw.WriteAttributeString("start-width", strokeStartWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
  xw.WriteAttributeString("end-width", strokeEndWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
  xw.WriteStartElement("points");
  // Iterates the copy returned by the property getter, not the backing list.
  foreach(PointF p in OriginalPoints)
  {
	  xw.WriteStartElement("point");
	  xw.WriteAttributeString("x", p.X.ToString(SimXmlWriter.InvariantNumberFormat));
	  xw.WriteAttributeString("y", p.Y.ToString(SimXmlWriter.InvariantNumberFormat));
	  xw.WriteEndElement();
  }
  xw.WriteEndElement();
  xw.WriteEndElement();
}

public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
{
  // The base restores Text before the stroke-specific data is read.
  base.SetDetailsFromXElement(reader, xElem);

  XElement elemDrawingStroke = xElem.Element("drawing-stroke");

  if(elemDrawingStroke != null)
  {
	  // Writes the fields directly, bypassing the setters, so loading raises no change
	  // notification, skips the lock check and does no layout invalidation; 1 is passed as the
	  // second argument.
	  strokeStartWidth = GarreTix.Common.Utils.Parsers.ParseIntInvariant(XmlUtils.GetValue(elemDrawingStroke.Attribute("start-width")), 1);
	  strokeEndWidth = GarreTix.Common.Utils.Parsers.ParseIntInvariant(XmlUtils.GetValue(elemDrawingStroke.Attribute("end-width")), 1);
	  // Expects a "points" child whenever a "drawing-stroke" element is present.
	  var pointElements = elemDrawingStroke.Element("points").Elements("point");
	  var points = new List<PointF>();
		foreach (var elemPoint in pointElements)
	  {
		  var x = GarreTix.Common.Utils.Parsers.ParseFloatInvariant(XmlUtils.GetValue(elemPoint.Attribute("x")), 0);
		  var y = GarreTix.Common.Utils.Parsers.ParseFloatInvariant(XmlUtils.GetValue(elemPoint.Attribute("y")), 0);
		  var p = new PointF(x, y);
		  points.Add(p);
	  }
	  OriginalPoints = points.ToArray();
	  var sOriginalBounds = XmlUtils.GetValue(elemDrawingStroke.Attribute("original-bounds"));
	  // Files without a saved "original-bounds" attribute get bounds recomputed from the loaded
	  // points.
	  if (sOriginalBounds != null)
	  {
		  var r = XmlUtils.RectangleFromString(sOriginalBounds);
		  OriginalBounds = r;
	  } else
	  {
		  OriginalBounds = DrawingUtils.GetBoundsOfPoints(points.ToArray());
	  }
  }
}

public override string GetIconKey()
{
  return "Drawing.Stroke";
}

  #endregion

}
