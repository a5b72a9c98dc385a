/*
 * Defines a drop drawing element with one float Length, which defaults to 0.5. The value is saved
 * as a "length" attribute on a "drawing-drop" element, written after the base "drawing" element.
 * On load the value goes back through the Length setter, so it respects the lock and raises a
 * change notification.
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
public class Drop : DrawingModelElement<ConcreteDrop>
{
  #region Attributes

/// <summary>
/// Default for elements created in code; loaded elements take the saved value.
/// </summary>
private float length = 0.5f;

#endregion

  #region Properties

public override string TypeName
{
	get
	{
		return "drawing-drop";
	}
}

[Comparable]
	public float Length
	{
		get
		{
			return length;
		}
		set
		{
			if(length != value && !IsLocked())
			{
				length = value;
				OnPropertyChanged(value, "Length");
			}
		}
	}

#endregion

  #region Construction

public Drop() {
}

/// <summary>
/// Initializes a new instance of the Drop class.
/// </summary>
/// <param name="project"></param>
/// <param name="name"></param>
public Drop(Project project, string name)
  : base(project, name)
{
}

/// <summary>
/// Initializes a new instance of the Drop class.
/// </summary>
/// <param name="project"></param>
/// <param name="id"></param>
/// <param name="name"></param>
public Drop(Project project, string name, string id)
  : base(project, name, id)
{
}

  #endregion

  #region Public Methods

public override ConcreteDrop CreateTypedDiagramElement(RectangleF bounds)
{
  return new ConcreteDrop(this, bounds);
}

public override void SaveDetail(XmlTextWriter xw)
{
  base.SaveDetail(xw);
  xw.WriteStartElement("drawing-drop");
  // Invariant formatting keeps the decimal separator stable across locales.
  xw.WriteAttributeString("length", length.ToString(NumberFormatInfo.InvariantInfo));
  xw.WriteEndElement();
}

public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement xElem)
{
  base.SetDetailsFromXElement(reader, xElem);

  var elemDrawingDrop = xElem.Element("drawing-drop");

  if(elemDrawingDrop != null)
  {
	  // Assigns through the property, unlike the direct field writes in DrawingStroke, so a locked
	  // element keeps its current length; 0.1 is passed as the second argument.
	  Length = Parsers.ParseFloatInvariant(XmlUtils.GetValue(elemDrawingDrop.Attribute("length")), 0.1f);
  }
}

  #endregion

}
