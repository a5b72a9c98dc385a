/*
 * Represents an entry point node with the type name "entry-point" that cannot be moved to another
 * container. It has no detail data of its own, and CreateTypedDiagramElement builds its diagram
 * shape with the requested bounds.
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
    public class UmlEntryPoint : ModelElement<ConcreteUmlEntryPoint>, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "entry-point"; }
        }

        /// <summary>
        /// Returning false keeps an entry point in the container it was placed in.
        /// </summary>
        public override bool AllowContainerChange
        {
            get { return false; }
        }

        #endregion

        #region Constructors

        protected UmlEntryPoint() { }

        public UmlEntryPoint(Project project, string name)
            : base(project, name)
        {
        }

        public UmlEntryPoint(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        public override ConcreteUmlEntryPoint CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlEntryPoint(this, bounds);
        }

        /// <summary>
        /// This is empty because an entry point has no detail data; SetDetailsFromXElement likewise
        /// reads none.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
