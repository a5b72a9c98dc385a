/*
 * Model element for an accept-time-event action, whose diagram shape is a
 * ConcreteUmlAcceptTimeEventAction. It adds one flag, IsUnmarshall, to the base action's saved
 * details.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An action that waits until a time event happens (drawn as an hourglass).
    /// </summary>
    [Serializable]
    public class UmlAcceptTimeEventAction : UmlAction<ConcreteUmlAcceptTimeEventAction>, IUmlAcceptEventAction
    {
        protected UmlAcceptTimeEventAction()
        {
        }

        public UmlAcceptTimeEventAction(Project project, string name) : base(project, name)
        {
        }

        public UmlAcceptTimeEventAction(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "accept-time-event-action"; }
        }

        public bool IsUnmarshall { get; set; }

        public override ConcreteUmlAcceptTimeEventAction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlAcceptTimeEventAction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // The element is written only when the flag is true, after the base's
            // locally-reentrant element.
            if (IsUnmarshall) xw.WriteElementString("unmarshall", XmlConvert.ToString(true));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // A missing element reads back as false, which matches Save leaving it out for false.
            IsUnmarshall = (bool?)elem.Element("unmarshall") ?? false;
        }
    }
}
