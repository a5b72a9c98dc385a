using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.DataFlow
{
    /// <summary>
    /// Represents a data store in DFD.
    /// </summary>
    [Serializable]
    public class DfdDataStore : AbstractDiagramItem, DfdEntity
    {
        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <value>The type name.</value>
        public override string TypeName
        {
            // A data store keeps no details of its own. SaveDetail writes nothing and
            // SetDetailsFromXElement reads nothing, and the two have to stay matched if either
            // gains content.
            get { return "dfd-data-store"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DfdDataStore"/> class.
        /// </summary>
        protected DfdDataStore()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DfdDataStore"/> class with specified parameters.
        /// </summary>
        /// <param name="project">Project that contains this item.</param>
        /// <param name="name">Name of this item.</param>
        public DfdDataStore(Project project, string name) : base(project, name)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DfdDataStore"/> class with specified parameters.
        /// </summary>
        /// <param name="project">Project that contains this item.</param>
        /// <param name="name">Name of this item.</param>
        /// <param name="id">Unique id of this item.</param>
        public DfdDataStore(Project project, string name, string id)
            : base(project, name, id)
        { }

        /// <summary>
        /// Gets default bounds of this item.
        /// </summary>
        /// <returns>RectangleF</returns>
        public override RectangleF GetDefaultBounds()
        {
            // New data stores start at the origin, 120 wide and 50 high.
            return new System.Drawing.RectangleF(0, 0, 120, 50);
        }

        /// <summary>
        /// Gets a concrete view of this item.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns></returns>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            // The concrete view is created with the bounds passed in, not the defaults.
            return new ConcreteDfdDataStore(this, bounds);
        }

        /// <summary>
        /// Saves this item as an Xml element with specified writer.
        /// </summary>
        /// <param name="xw">Xml writer.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// When overriden in derived class sets details of this item from XML element.
        /// </summary>
        /// <param name="elem">Element that contains this item.</param>
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
