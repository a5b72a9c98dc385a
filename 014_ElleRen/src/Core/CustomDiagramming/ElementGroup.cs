/*
 * Holds a named set of element definitions that belong to one custom diagram. Save writes the
 * group as a "group" XML node with its elements nested inside, and GetFromXElement reads one back,
 * passing each "element" child to ElementDefinition.GetFromXElement together with the diagram. Add
 * attaches an element to the group's diagram before storing it.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
	public class ElementGroup
	{
		private CustomDiagramDefinition diagramDefinition;
		private string id;
		private string name;
		private string description;
		private List<ElementDefinition> elementDefinitions = new List<ElementDefinition>();

		public CustomDiagramDefinition DiagramDefinition
		{
			get { return this.diagramDefinition; }
			internal set { this.diagramDefinition = value; }
		}

		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Returns the live list; adding through it skips the diagram assignment that Add performs.
		/// </summary>
		public List<ElementDefinition> ElementDefinitions
		{
			get { return elementDefinitions; }
		}

        public void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("group");
			// Unlike element definitions, the group stores id, name and description as child
			// elements rather than attributes.
			xw.WriteElementString("id", id);
			xw.WriteElementString("name", name);
			xw.WriteElementString("description", description);
            xw.WriteStartElement("elements");
            foreach (ElementDefinition element in elementDefinitions)
            {
                element.Save(xw);
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        public static ElementGroup GetFromXElement(CustomDiagramDefinition diagramDefinition, XElement xElem)
        {
            // The group's own DiagramDefinition stays null here, while each loaded element
            // receives the diagram passed in.
            ElementGroup result = new ElementGroup();
			result.id = XmlUtils.GetValue(xElem.Element("id"));
			result.name = XmlUtils.GetValue(xElem.Element("name"));
			result.description = XmlUtils.GetValue(xElem.Element("description"));
            XElement elementsElement = xElem.Element("elements");
            if (elementsElement != null)
            {
                foreach (XElement elementElement in elementsElement.Elements("element"))
                {
                    ElementDefinition elementDef = ElementDefinition.GetFromXElement(diagramDefinition, elementElement);
                    result.elementDefinitions.Add(elementDef);
                }
            }
            return result;
        }

	    public void Add(ElementDefinition element)
	    {
	        // Overwrites the element's owner with this group's diagram, which is null for a group
	        // loaded by GetFromXElement until the internal setter is used.
	        element.DiagramDefinition = this.DiagramDefinition;
	        this.elementDefinitions.Add(element);
	    }
	}
}
