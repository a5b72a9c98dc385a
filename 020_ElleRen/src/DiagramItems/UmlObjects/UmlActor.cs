using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML actor item.
    /// </summary>
    [Serializable]
    public class UmlActor : UmlEntity
    {
        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <value>The type name.</value>
        public override string TypeName
        {
            get { return "actor"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlActor"/> class.
        /// </summary>
        protected UmlActor()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlActor"/> class with specified parameters.
        /// </summary>
        /// <param name="project">Project that contains this item.</param>
        /// <param name="name">Name of this item.</param>
        public UmlActor(Project project, string name) : base(project, name)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlActor"/> class with specified parameters.
        /// </summary>
        /// <param name="project">Project that contains this item.</param>
        /// <param name="name">Name of this item.</param>
        /// <param name="id">Unique id of this item.</param>
        public UmlActor(Project project, string name, string id) : base(project, name, id)
        { }

        /// <summary>
        /// Gets default bounds of this item.
        /// </summary>
        /// <returns>RectangleF</returns>
        public override RectangleF GetDefaultBounds()
        {
            // 50 by 120 already satisfies ApplyBoundsConstraints, since 50 * 2 + 20 = 120.
            return new RectangleF(0, 0, 50, 120);
        }

        /// <summary>
        /// Applies the predefined constraints on the bounds of this item.
        /// </summary>
        /// <param name="bounds">The bounds to constrain.</param>
        public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            // Position and width are kept, and height is always derived from width, so a requested
            // height is ignored. Width 60 gives height 60 * 2 + 20 = 140.
            return new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Width * 2 + 20);
        }

        /// <summary>
        /// Gets a concrete view of this item.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns></returns>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlActor(this, bounds);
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
