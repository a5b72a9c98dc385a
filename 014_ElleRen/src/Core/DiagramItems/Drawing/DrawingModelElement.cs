using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.Drawing;


#region Using Directives

using System;
using ElleRen.ProjectXml;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;

#endregion




/// <summary>
/// Base for drawing elements that carry an optional plain text, saved in a "drawing" element that
/// subclasses write before their own.
/// </summary>
[Serializable]
public abstract class DrawingModelElement<T> : ModelElement<T>, IDrawingModelElement where T : IConcreteDiagramElement
{
  #region Attributes

/// <summary>
///   The _text.
/// </summary>
  private string _text;

#endregion

  #region Properties

[Comparable]
	public string Text
	{
		get
		{
			return _text;
		}
		set
		{
			// Setting the same text or editing a locked element raises no change notification.
			if(_text != value && !IsLocked())
			{
				_text = value;
				OnPropertyChanged(value, "Text");
			}
		}
	}

#endregion

  #region Construction

  /// <summary>
  /// Creates a new instance of the DrawingModelElement class.
  /// </summary>
  /// <param name="project"></param>
  /// <param name="name">The name of the DrawingModelElement.</param>
  public DrawingModelElement(Project project, string name)
    : base(project, name)
  {
  }

  /// <summary>
  /// Creates a new instance of the DrawingModelElement class.
  /// </summary>
  /// <param name="project"></param>
  /// <param name="id"></param>
  /// <param name="name">The name of the DrawingModelElement.</param>
  public DrawingModelElement(Project project, string name, string id)
    : base(project, name, id)
  {
  }

  /// <summary>
  /// Initializes a new instance of the DrawingModelElement class.
  /// </summary>
  protected DrawingModelElement()
    : base()
  {
  }

  #endregion

  #region Public Methods

public override void SaveDetail(XmlTextWriter xw)
{
  xw.WriteStartElement("drawing");
  // A null text writes an empty "drawing" element, so on reload the text comes from reading a
  // missing "text" child.
  if(Text != null)
    xw.WriteElementString("text", Text);
  xw.WriteEndElement();
}

public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
{
  // A null element leaves the current settings unchanged.
  if(elem == null)
    return;

  XElement elemDrawing = elem.Element("drawing");

  if(elemDrawing != null)
  {
	  // Goes through the setter, so a locked element keeps its text and a changed value raises a
	  // notification.
	  Text = XmlUtils.GetValue(elemDrawing.Element("text"));
  }
}

  #endregion

}
