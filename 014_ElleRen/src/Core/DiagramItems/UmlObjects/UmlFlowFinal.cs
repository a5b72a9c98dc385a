/*
 * Represents a flow final node with the type name "flow-final" that cannot be moved to another
 * container. It has no detail data, so SaveDetail and SetDetailsFromXElement are both empty.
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
    public class UmlFlowFinal : ModelElement<ConcreteUmlFlowFinal>, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "flow-final"; }
        }

        /// <summary>
        /// Returning false keeps the node in the container it was placed in.
        /// </summary>
        public override bool AllowContainerChange
        {
            get { return false; }
        }
        #endregion

        #region Constructors

        protected UmlFlowFinal() { }

        public UmlFlowFinal(Project project, string name)
            : base(project, name)
        {
        }

        public UmlFlowFinal(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        /// <summary>
        /// Unlike the relation classes, this node passes the requested bounds on to its diagram
        /// element.
        /// </summary>
        public override ConcreteUmlFlowFinal CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlFlowFinal(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
