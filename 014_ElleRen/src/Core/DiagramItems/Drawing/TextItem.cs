/*
 * Model element for a free text item whose only detail is a string, saved inside a "drawing-text"
 * element and wrapped in a ConcreteTextItem for display.
 */
using System.Drawing;
using System.Xml;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Dynamics;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Rendering;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Stereotyping;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Drawing
{
	[Serializable()]
	public class TextItem : ModelElement<ConcreteTextItem>
	{
		
#region #### Attributes ####

		string text = "";

#endregion #### Attributes ####


#region #### Properties ####

		public override string TypeName
		{
			get
			{
				return "text";
			}
		}
		
#region #### Text ####

		[Comparable()]
		public string Text
		{
			get {return text;}
			set
			{
				// Unchanged text or a locked element leaves both the value and the change events
				// untouched.
				if (text != value && !IsLocked())
				{
					text = value;
					OnPropertyChanged(value, "Text");
				}
			}
		}

#endregion #### Text ####


#endregion #### Properties ####


#region #### Constructors ####
		protected TextItem()
			: base()
		{
		}

		public TextItem(Project project, string name)
			: base(project, name)
		{
		}

		public TextItem(Project project, string name, string id)
			: base(project, name, id)
		{
		}
#endregion #### Constructors ####



#region #### Methods ####

		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{
			xw.WriteStartElement("drawing-text");

			// Null or empty text writes only an empty "drawing-text" element, with no "text"
			// child.
			if (!string.IsNullOrEmpty(text))
			{
				xw.WriteElementString("text", this.Text);
			}

			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, XElement elem)
		{
			XElement drawingElem = elem.Element("drawing-text");
			// Surrounding whitespace is trimmed on load, so text saved as " note " comes back as
			// "note"; the assignment goes through the Text setter and its lock check.
			this.Text = XmlUtils.GetValue(drawingElem).Trim();
		}


		public override ConcreteTextItem CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteTextItem(this, bounds);
		}
#endregion #### Methods ####

	}
}
