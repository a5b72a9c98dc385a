using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.ProjectXml;
using System.Xml;
using ElleRen.Projecting;
using System.Windows.Forms;
using ElleRen.Visualisation;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// A model for a UML package.
    /// </summary>
    [Serializable()]
    public class UmlPackage : UmlEntity
    {

        /// <summary>
        /// Gets the type name of the item.
        /// </summary>
        public override string TypeName
        {
            get { return "package"; }
        }

        /// <summary>
        /// Only the element ids are saved, not the elements themselves.
        /// </summary>
        private List<UmlPackageElement> elements = new List<UmlPackageElement>();
        /// <summary>
        /// Gets or sets the elements.
        /// </summary>
        /// <value>The elements.</value>
        public List<UmlPackageElement> Elements
        {
            get { return elements; }
            set { elements = value; }
        }

        private List<UmlPackage> subPackages = new List<UmlPackage>();
        /// <summary>
        /// Gets or sets the sub packages.
        /// </summary>
        public List<UmlPackage> SubPackages
        {
            get { return subPackages; }
            set { subPackages = value; }
        }


        /// <summary>
        /// Packages can contain other items.
        /// </summary>
        public override bool IsContainer
        {
            get { return true; }
        }

        protected UmlPackage() { }

        /// <summary>
        /// Creates a new instance of a UmlPackage.
        /// </summary>
        /// <param name="project">Project to which the diagram item belongs.</param>
        /// <param name="name">Name of the item.</param>
        public UmlPackage(Project project, string name)
            : base(project, name)
        {
        }

        public UmlPackage(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Gets the default bounds for the item.
        /// </summary>
        /// <returns>Size.</returns>
        public override RectangleF GetDefaultBounds()
        {
            // New packages default to 300 by 200 at the origin.
            return new RectangleF(0, 0, 300, 200);
        }

        /// <summary>
        /// Gets the concrete item.
        /// </summary>
        /// <param name="bounds">Bounds of the concrete item data.</param>
        /// <returns>Concrete item of the item.</returns>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlPackage(this, bounds);
        }

        /// <summary>
        /// Saves the detail for this item.  This method is overridden by
        /// derived classes.
        /// </summary>
        /// <param name="xw">The xw.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Each element is written as an item element with only its id attribute.
            xw.WriteStartElement("nestedItems");

            // Sub packages are not written here.
            foreach (UmlPackageElement elem in Elements)
            {
                xw.WriteStartElement("item");
                xw.WriteAttributeString("id", elem.Id);
                xw.WriteEndElement();
            }

            xw.WriteEndElement();//</nestedItems>

        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
