/*
 * Defines the call behavior action, an action with an IsSynchronous flag that defaults to true.
 * Saving writes the flag only when it is false. Loading restores true whenever the element is
 * missing, so files holding only the default don't change.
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
    /// An action that calls a behavior (drawn with a rake).
    /// </summary>
    [Serializable]
    public class UmlCallBehaviorAction : UmlAction<ConcreteUmlCallBehaviorAction>, IUmlCallAction
    {
        protected UmlCallBehaviorAction()
        {
        }

        public UmlCallBehaviorAction(Project project, string name) : base(project, name)
        {
        }

        public UmlCallBehaviorAction(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "call-behavior-action"; }
        }

        public bool IsSynchronous { get; set; } = true;

        public override ConcreteUmlCallBehaviorAction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlCallBehaviorAction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // Only the non-default value is written, as the text "false" that XmlConvert produces.
            if (!IsSynchronous) xw.WriteElementString("synchronous", XmlConvert.ToString(false));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // A missing "synchronous" element casts to null and falls back to true. Text that
            // isn't a valid boolean makes the cast throw FormatException.
            IsSynchronous = (bool?)elem.Element("synchronous") ?? true;
        }
    }
}
