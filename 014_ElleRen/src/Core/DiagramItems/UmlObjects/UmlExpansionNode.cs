/*
 * Represents an expansion node with the type name "expansion-node" that may sit only inside an
 * expansion region and cannot change container once placed. It stores no detail data, so saving
 * and loading do nothing.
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
    public class UmlExpansionNode : ModelElement<ConcreteUmlExpansionNode>, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "expansion-node"; }
        }

        public override bool AllowContainerChange
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the single static array, so every node shares the same instance; writing into it
        /// would change the allowed containers for all expansion nodes.
        /// </summary>
        public override Type[] AllowedContainers
        {
            get { return allowedContainers; }
        }
        #endregion

        #region Constructors

        protected UmlExpansionNode() { }

        public UmlExpansionNode(Project project, string name)
            : base(project, name)
        {
        }

        public UmlExpansionNode(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        public override ConcreteUmlExpansionNode CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExpansionNode(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// The only container type listed is UmlExpansionRegion.
        /// </summary>
        private readonly static Type[] allowedContainers = new Type[] { typeof(UmlExpansionRegion) };
    }
}
