/*
 * Represents a fork node with the type name "fork" and no detail data. Unlike the entry, exit and
 * flow final nodes, it does not override AllowContainerChange, so the base class decides whether
 * it may move.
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
    public class UmlFork : ModelElement<ConcreteUmlFork>, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "fork"; }
        }
        #endregion

        #region Constructors

        protected UmlFork() { }

        public UmlFork(Project project, string name)
            : base(project, name)
        {
        }

        public UmlFork(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        /// <summary>
        /// The requested bounds go straight to the new ConcreteUmlFork.
        /// </summary>
        public override ConcreteUmlFork CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlFork(this, bounds);
        }

        /// <summary>
        /// This is empty because a fork writes and reads no detail data.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
