using System;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// The composite state UML object. 
    /// </summary>
    [Serializable]
    public class UmlCompositeState : UmlEntity
    {
        #region Custom XML Members

        public override string TypeName { get { return "composite-state"; } }

        #endregion // Custom XML Members

        /// <summary>
        /// This object is a container that can hold objects of various type.
        /// </summary>
        public override bool IsContainer
        {
            // As a container it can hold other items; nesting rules come from the inherited
            // AllowedNestedItems, which is empty.
            get
            {
                return true;
            }
        }

        #region Constructors

        /// <summary>
        /// The parameter less constructor
        /// for compatiability with the serializer.
        /// </summary>
        protected UmlCompositeState()
            : base()
        {
        }

        /// <summary>
        /// Only in use-case story developement. This
        /// constructor is not used elsewhere.
        /// </summary>
        /// <param name="name">The name of the uml composite state item.</param>
        public UmlCompositeState(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// The second constructor used in case of the abstraction
        /// development.
        /// </summary>
        /// <param name="name">The name of the uml composite state item.</param>
        /// <param name="id">The id of the uml composite state item.</param>
        public UmlCompositeState(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion // Constructors

        public override RectangleF GetDefaultBounds()
        {
            // Default bounds are large, 400 by 300, to leave room for nested items.
            return new RectangleF(0, 0, 400, 300);
        }

        /// <summary>
        /// Gets the ConcreteUmlCompositeState representing this object.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlCompositeState(this, bounds);
        }

        /// <summary>
        /// The composite state saves no detail of its own; nested items are not written here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

    }
}
