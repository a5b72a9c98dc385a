/*
 * Represents an exit point node with the type name "exit-point" that cannot be moved to another
 * container. It has no detail data of its own, so both SaveDetail and SetDetailsFromXElement are
 * empty.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlExitPoint : ModelElement<ConcreteUmlExitPoint>, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "exit-point"; }
        }

        /// <summary>
        /// Returning false keeps an exit point in the container it was placed in.
        /// </summary>
        public override bool AllowContainerChange
        {
            get { return false; }
        }
        #endregion

        #region Constructors

        protected UmlExitPoint() { }

        public UmlExitPoint(Project project, string name)
            : base(project, name)
        {
        }

        public UmlExitPoint(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        /// <summary>
        /// The requested bounds are passed straight to the new ConcreteUmlExitPoint.
        /// </summary>
        public override ConcreteUmlExitPoint CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExitPoint(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
