using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML
{
    /// <summary>
    /// Represents a SysML Allocate relation.
    /// </summary>
    [Serializable]
    [Obsolete]
    public class SysMLAllocate : AbstractRelation<ConcreteSysMLAllocate>
    {
        /// <summary>
        /// Gets the type name of this element.
        /// </summary>
        public override string TypeName
        {
            // This fixed type name identifies the relation kind, so changing it would alter how
            // existing items are told apart.
            get { return "sysml-allocate"; }
        }

        #region Constructors

        /// <summary>
        /// Gets a new element for use in deserialization.
        /// </summary>
        protected SysMLAllocate()
        {
        }

        /// <summary>
        /// Gets a new element as a child of the given Project
        /// using an auto-generated identifier.
        /// </summary>
        /// <param name="project">The Project to which this element belongs.</param>
        /// <param name="name">The name to use for this element.</param>
        public SysMLAllocate(Project project, string name)
            : base(project, name)
        { }

        /// <summary>
        /// Gets a new element as a child of the given Project
        /// using the specified identifier
        /// </summary>
        /// <param name="project">The Project to which this element belongs.</param>
        /// <param name="name">The name to use for this element.</param>
        /// <param name="id">The identifier to use for this element.</param>
        public SysMLAllocate(Project project, string name, string id)
            : base(project, name, id)
        { }

        #endregion Constructors

        /// <summary>
        /// Creates a concrete diagram element instance of the correct type
        /// and assigns this item as its model element.
        /// </summary>
        /// <param name="bounds">The bounds the concrete element will occupy.</param>
        /// <returns>A new concrete diagram element instance.</returns>
        public override ConcreteSysMLAllocate CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds are ignored because a relation's shape comes from the elements it
            // connects, not from a given rectangle.
            return new ConcreteSysMLAllocate(this);
        }

        /// <summary>
        /// Writes this element's data to the provided XmlTextWriter.
        /// </summary>
        /// <param name="xw">The XmlTextWriter to write to.</param>
        public override void SaveDetail(XmlTextWriter xw)
        { }

        /// <summary>
        /// Reads nothing, as SaveDetail writes nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        { }
    }
}
