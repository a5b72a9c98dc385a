using System;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.ProjectFactories;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// The signal-receipt UML object. 
    /// </summary>
    [Serializable]
    public class UmlSignalReceipt : ModelElement<ConcreteUmlSignalReceipt>, IUmlEntity
    {
        #region Custom XML Members

        /// <summary>
        /// The type name is written to the "type" attribute of the saved item and must stay stable
        /// for existing files.
        /// </summary>
        public override string TypeName { get { return "signal-receipt"; } }

        #endregion // Custom XML Members

        #region Constructors

        /// <summary>
        /// The parameter less constructor
        /// for compatiability with the serializer.
        /// </summary>
        protected UmlSignalReceipt()
            : base()
        {
        }

        /// <summary>
        /// Only in use-case story developement. This
        /// constructor is not used elsewhere.
        /// </summary>
        /// <param name="name">The name of the uml signal-receipt item.</param>
        public UmlSignalReceipt(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// The second constructor used in case of the abstraction
        /// development.
        /// </summary>
        /// <param name="name">The name of the uml signal-receipt item.</param>
        /// <param name="id">The id of the uml signal-receipt item.</param>
        public UmlSignalReceipt(Project project, string name, string id)
            : base(project, name, id)
        {
        }
        #endregion // Constructors

        #region AbstractDiagramItem Implementation

        /// <summary>
        /// Gets the ConcreteUmlSignalReceipt representing this object.
        /// </summary>
        public override ConcreteUmlSignalReceipt CreateTypedDiagramElement(RectangleF bounds)
        {
            // Any bounds may be passed; this item applies no size constraint of its own.
            return new ConcreteUmlSignalReceipt(this, bounds);
        }

        /// <summary>
        /// The signal receipt keeps no extra state, so the detail save and load are empty.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        #endregion // AbstractDiagramItem Implementation

    }
}
