using System;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// UmlNaryAssociation class
    /// </summary>
    [Serializable]
    public class UmlNaryAssociation : UmlEntity
    {
        #region Custom XML Members

        /// <summary>
        /// Written as the "type" attribute when saving; changing it breaks loading older project
        /// files.
        /// </summary>
        public override string TypeName { get { return "uml-n-ary-association"; } }

        #endregion // Custom XML Members

        #region Constructors

        /// <summary>
        /// The parameter less constructor
        /// for compatiability with the serializer.
        /// </summary>
        protected UmlNaryAssociation()
            : base()
        {
        }

        /// <summary>
        /// Only in use-case story developement. This
        /// constructor is not used elsewhere.
        /// </summary>
        /// <param name="name">The name of the uml n-ary association item.</param>
        public UmlNaryAssociation(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// The second constructor used in case of the abstraction
        /// development.
        /// </summary>
        /// <param name="name">The name of the uml n-ary association item.</param>
        /// <param name="id">The id of the uml n-ary association item.</param>
        public UmlNaryAssociation(Project project, string name, string id)
            : base(project, name, id)
        {
        }
        #endregion // Constructors

        #region AbstractDiagramItem Implementation

        public override RectangleF GetDefaultBounds()
        {
            // Default bounds are a small 40 by 40 square at the origin rather than the base 150 by
            // 170 at 50, 50.
            return new RectangleF(0, 0, 40, 40);
        }

        /// <summary>
        /// Gets the ConcreteUmlNaryAssociation representing this object.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            // Creates the drawable item for these bounds; the association itself stores no size.
            return new ConcreteUmlNaryAssociation(this, bounds);
        }

        /// <summary>
        /// This item has no fields beyond the base item, so nothing extra is written or read.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        #endregion // AbstractDiagramItem Implementation

    }
}
