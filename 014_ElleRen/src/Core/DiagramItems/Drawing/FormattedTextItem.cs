using ElleRen.Core.Projecting;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing;


#region Using Directives
#endregion




/// <summary>
/// Text item with rich formatting; it derives from ModelElement directly and so has no plain
/// "drawing" text.
/// </summary>
[Serializable]
public class FormattedTextItem : ModelElement<ConcreteFormattedTextItem>, IFormattedTextItem
{
  #region Attributes

/// <summary>
/// Backing field for the Text property.
/// </summary>
private FormattedText text = new FormattedText();

#endregion

  #region Properties

public override string TypeName
{
	get
	{
		return "formatted-text";
	}
}

[Comparable]
	public FormattedText Text
	{
		get
		{
			return text;
		}
		set
		{
			// Compares with != on FormattedText, so unless that type overloads the operator a
			// newly loaded object always counts as a change.
			if(text != value && !IsLocked())
			{
				text = value;
				OnPropertyChanged(value, "Text");
			}
		}
	}

#endregion

  #region Construction

/// <summary>
/// Initializes a new instance of the FormattedTextItem class.
/// </summary>
protected FormattedTextItem()
{
}

/// <summary>
/// Initializes a new instance of the FormattedTextItem class.
/// </summary>
/// <param name="project"></param>
/// <param name="name"></param>
public FormattedTextItem(Project project, string name)
	: base(project, name)
{
}

/// <summary>
/// Initializes a new instance of the FormattedTextItem class.
/// </summary>
/// <param name="project"></param>
/// <param name="id"></param>
/// <param name="name"></param>
public FormattedTextItem(Project project, string name, string id)
	: base(project, name, id)
{
}

  #endregion

  #region Public Methods

public override void SaveDetail(XmlTextWriter xw)
{
	// Does not call the base save, so only the formatted text is written.
	xw.WriteStartElement("formatted-text");
	text.SaveToXml(xw);
	xw.WriteEndElement();
}

public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
{
  // Unlike the drawing elements, a null element here throws instead of returning.
  var elemFormattedText = elem.Element("formatted-text");

  if(elemFormattedText != null)
  {
	  // Reads the nested "text" element that SaveToXml writes inside "formatted-text".
	  Text = FormattedText.LoadFromXml(elemFormattedText.Element("text"), true);
  }
}

public override ConcreteFormattedTextItem CreateTypedDiagramElement(RectangleF bounds)
{
	return new ConcreteFormattedTextItem(this, bounds);
}

  #endregion

}
