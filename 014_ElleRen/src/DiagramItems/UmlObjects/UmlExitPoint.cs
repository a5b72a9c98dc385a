using System;
using ElleRen.Projecting.Awareness;
using System.Drawing;
using ElleRen.History;
using System.Xml;
using ElleRen.Projecting;
using ElleRen.DiagramItems.UmlObjects;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// The uml exit point object. 
    /// </summary>
    [Serializable]
    public class UmlExitPoint : UmlEntity
    {
        #region Custom XML Members

        public override string TypeName { get { return "exit-point"; } }

        #endregion // Custom XML Members

        /// <summary>
        /// The exit point cannot be moved to another container by the user once placed.
        /// </summary>
        public override bool AllowContainerChange
        {
            get
            {
                return false;
            }
        }

        #region Constructors

        /// <summary>
        /// The parameter less constructor
        /// for compatiability with the serializer.
        /// </summary>
        protected UmlExitPoint()
            : base()
        {
        }

        /// <summary>
        /// Only in use-case story developement. This
        /// constructor is not used elsewhere.
        /// </summary>
        /// <param name="name">The name of the uml exit point item.</param>
        public UmlExitPoint(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// The second constructor used in case of the abstraction
        /// development.
        /// </summary>
        /// <param name="name">The name of the uml exit point item.</param>
        /// <param name="id">The id of the uml exit point item.</param>
        public UmlExitPoint(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion // Constructors

        #region Implemented Methods

        /// <summary>
        /// Bounds applied for the rectangle to allow only the drawing
        /// once. Since, the size required is for a square.
        /// </summary>
        /// <param name="bounds">The bounds with constraint applied to the rectangle.</param>
        /// <returns></returns>
        public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            // Any requested size is replaced by 30 by 30 while the location is kept, so the point
            // always stays a square of fixed size.
            return new RectangleF(bounds.Location, new SizeF(30, 30));
        }

        public override RectangleF GetDefaultBounds()
        {
            // Matches the constrained size so a new exit point already satisfies
            // ApplyBoundsConstraints.
            return new RectangleF(0, 0, 30, 30);
        }

        /// <summary>
        /// Gets the ConcreteExitPoint representing this object.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExitPoint(this, bounds);
        }

        /// <summary>
        /// The exit point has no extra state, so nothing beyond the base item is saved or loaded.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        #endregion // Implemented Methods

    }
}
