/*
 * Represents a fork or join bar with the type name "fork-join" whose only detail is its
 * orientation. The orientation is written as an "orientation" attribute holding the enum member
 * name and is parsed back from that same attribute.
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
    public class UmlForkJoin : ModelElement<ConcreteUmlForkJoin>, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "fork-join"; }
        }

        public ForkJoinOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
        #endregion

        #region Fields

        private ForkJoinOrientation orientation;

        #endregion

        #region Constructors

        protected UmlForkJoin() { }

        public UmlForkJoin(Project project, string name)
            : base(project, name)
        {
        }

        public UmlForkJoin(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        public override ConcreteUmlForkJoin CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlForkJoin(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // This writes an attribute onto the element the writer currently has open. It must
            // therefore be called while that start tag is still open, before any child content is
            // written.
            xw.WriteAttributeString("orientation", orientation.ToString());
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // When the attribute is missing or does not name a member, Enum.TryParse sets
            // orientation to the default ForkJoinOrientation value instead of throwing. Casting a
            // missing XAttribute to string gives null, which also takes this path.
            Enum.TryParse((string)elem.Attribute("orientation"), out orientation);
        }
    }
}
