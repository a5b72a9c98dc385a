/*
 * Defines a frame drawing element with one float Thickness, which defaults to 0.1. Its own data
 * goes into a "drawing-frame" element, written after the base class's "drawing" element. Loading
 * restores Text through the base class first, then Thickness through its setter, so the lock check
 * and change notification both apply.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing;


#region Using Directives
#endregion




[Serializable]
public class Frame : DrawingModelElement<ConcreteFrame>
{
  #region Attributes

  #region fields

  /// <summary>
  /// The same 0.1 is passed as the second argument when parsing on load.
  /// </summary>
  private float thickness = 0.1f;


  #endregion


  #endregion

  #region Properties

public override string TypeName
{
	get
	{
		return "drawing-frame";
	}
}

[Comparable]
public float Thickness
{
	get
	{
		return thickness;
	}
	set
	{
		if (thickness != value && !IsLocked())
		{
			thickness = value;
			OnPropertyChanged(value, "Thickness");
		}
	}
}

  #endregion

  #region Construction

public Frame() {
}

/// <summary>
/// Initializes a new instance of the Frame class.
/// </summary>
/// <param name="project"></param>
/// <param name="name"></param>
public Frame(Project project, string name)
  : base(project, name)
{
}

/// <summary>
/// Initializes a new instance of the Frame class.
/// </summary>
/// <param name="project"></param>
/// <param name="id"></param>
/// <param name="name"></param>
public Frame(Project project, string name, string id)
  : base(project, name, id)
{
}

  #endregion

  #region Public Methods

/// <summary>
/// Factory for the diagram-side frame, sized to the given bounds.
/// </summary>
public override ConcreteFrame CreateTypedDiagramElement(RectangleF bounds)
{
  return new ConcreteFrame(this, bounds);
}

public override void SaveDetail(XmlTextWriter xw)
{
  base.SaveDetail(xw);
  xw.WriteStartElement("drawing-frame");
  // Invariant formatting keeps the saved value readable under any culture.
  xw.WriteAttributeString("thickness", thickness.ToString(NumberFormatInfo.InvariantInfo));
  xw.WriteEndElement();
}

public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement xElem)
{
  base.SetDetailsFromXElement(reader, xElem);

  var elemDrawingFrame = xElem.Element("drawing-frame");

  // If no "drawing-frame" element exists, Thickness keeps its current value.
  if(elemDrawingFrame != null)
  {
	  Thickness = Parsers.ParseFloatInvariant(XmlUtils.GetValue(elemDrawingFrame.Attribute("thickness")), 0.1f);
  }
}

  #endregion
}
