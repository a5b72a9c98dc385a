/*
 * Model-side interaction operand carrying a guard string. It may only be placed inside a
 * UmlFragment and may move between containers. GetConcreteItem creates a
 * ConcreteUmlInteractionOperand to draw it. The guard is saved as an attribute of a child
 * interaction-operand element, and SetDetailsFromXElement reads it back from that same element.
 */
using System;
using System.Xml.Linq;
using System.Xml;
using ElleRen.ProjectXml;
using ElleRen.Visualisation;
using ElleRen.Core;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Utils;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInteractionOperand : AbstractDiagramItem
    {
        public override string TypeName { get { return "interaction-operand"; } }

        /// <summary>
        /// The guard defaults to empty text, so ToString and saving have a value even when no guard
        /// was given.
        /// </summary>
        private string guard = ""; public string Guard { get { return guard; } set { guard = value; } }

        public override Type AllowedContainer { get { return typeof(UmlFragment); } }
        public override bool AllowContainerChange { get { return true; } }

        protected UmlInteractionOperand()
            : base()
        {
        }

        public UmlInteractionOperand(Project project, string name, string guard)
            : base(project, name)
        {
            this.guard = guard;
        }

        public UmlInteractionOperand(Project project, string name, string id, string guard)
            : base(project, name, id)
        {
            this.guard = guard;
        }

        public override string ToString()
        {
            // For example, a name of opt with a guard of x > 0 gives "opt [x > 0]".
            return Name + " [" + guard + "]";
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlInteractionOperand(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // The element and attribute names written here must match those read in
            // SetDetailsFromXElement.
            xw.WriteStartElement("interaction-operand");
            xw.WriteAttributeString("guard", this.Guard);
            xw.WriteEndElement();
        }

        protected override void SetDetailsFromXElement(XElement xElem)
        {
            // Reads the child element written by SaveDetail and takes its guard attribute.
            var guardType = xElem.Element("interaction-operand");
            Guard = SimXmlReader.GetValue(guardType.Attribute("guard"));
        }
    }
}
