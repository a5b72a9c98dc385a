/*
 * Models a UML package as a container entity that keeps lists of contained elements and nested
 * packages, supplies a 300 by 200 default size, and is drawn through a ConcreteUmlPackage. On save
 * it writes a nestedItems element listing the ids of its Elements, while loading its own details
 * reads nothing from the XML element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems;
using ElleRen.Diagrams.Uml;
using ElleRen.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlPackage : UmlEntity
	{
        /// <summary>
        /// Both list setters store the given list object itself, so a caller that keeps its
        /// reference shares the list with the package.
        /// </summary>
        private List<UmlPackageElement> elements = new List<UmlPackageElement>();
        /// <summary>
        /// a collection of subitems.
        /// </summary>
        public List<UmlPackageElement> Elements
        {
            get { return elements; }
            set { elements = value; }
        }

        private List<UmlPackage> subPackages = new List<UmlPackage>();
        /// <summary>
        /// a collection of subpackages.
        /// </summary>
        public List<UmlPackage> SubPackages
        {
            get { return subPackages; }
            set { subPackages = value; }
        }

        public override string TypeName
        {
            get { return "package"; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        protected UmlPackage() : base()
		{
		}

		public UmlPackage(Project project, string name)
			: base(project, name)
		{
		}

		public UmlPackage(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 300, 200);
		}
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlPackage(this, bounds);
        }
        /// <summary>
        /// Only the Id of each element is written, one item element per entry; an empty Elements
        /// list yields an empty nestedItems element.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
		{
            xw.WriteStartElement("nestedItems");
            foreach (UmlPackageElement uumlItem in this.Elements)
            {
                xw.WriteStartElement("item");
                xw.WriteAttributeString("id", uumlItem.Id);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
		}

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
	}
}
