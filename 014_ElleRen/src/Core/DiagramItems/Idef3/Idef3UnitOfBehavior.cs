/*
 * Models a unit-of-behavior element that holds two optional text references and builds its diagram
 * shape from the given bounds. Both setters follow the same rule: an unchanged value or a locked
 * element leaves everything as is. Otherwise the element is marked changed, the value is stored
 * and a notice is raised. SaveDetail writes each non-empty reference as an attribute of one child
 * element. SetDetailsFromXElement reads both from that child element through the setters, and does
 * nothing when the child element is absent.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class Idef3UnitOfBehavior : ModelElement<ConcreteIdef3UnitOfBehavior>
    {
        private string nodeRef;
        private string idefRef;

        public override string TypeName => "idef3-uob";

        [Comparable]
        [ModelPart]
        public string NodeRef
        {
            get { return this.nodeRef; }
            set
            {
                if (this.nodeRef != value && !this.IsLocked())
                {
                    this.MarkAsChanged();
                    this.nodeRef = value;
                    this.OnPropertyChanged(value, "NodeRef");
                }
            }
        }

        [Comparable]
        [ModelPart]
        public string IdefRef
        {
            get { return this.idefRef; }
            set
            {
                if (this.idefRef != value && !this.IsLocked())
                {
                    this.MarkAsChanged();
                    this.idefRef = value;
                    this.OnPropertyChanged(value, "IdefRef");
                }
            }
        }

        protected Idef3UnitOfBehavior() { }

        public Idef3UnitOfBehavior(Project project, string name) : base(project, name) { }
        public Idef3UnitOfBehavior(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Unlike the link classes in this folder, this element passes the bounds on to its diagram
        /// element.
        /// </summary>
        public override ConcreteIdef3UnitOfBehavior CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
            => new ConcreteIdef3UnitOfBehavior(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("idef3-uob");
            // This uses IsNullOrEmpty, unlike the link classes, so a whitespace-only ref such as "
            // " is still written and survives a reload. Only null or "" is skipped.
            if (!string.IsNullOrEmpty(this.NodeRef)) xw.WriteAttributeString("node-ref", this.NodeRef);
            if (!string.IsNullOrEmpty(this.IdefRef)) xw.WriteAttributeString("idef-ref", this.IdefRef);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var xel = elem.Element("idef3-uob");
            // With no child element, both NodeRef and IdefRef keep their current values.
            if (xel is not null)
            {
                // Each assignment goes through the setter, so on a locked element the loaded
                // values are dropped.
                this.NodeRef = XmlUtils.GetValue(xel.Attribute("node-ref"));
                this.IdefRef = XmlUtils.GetValue(xel.Attribute("idef-ref"));
            }
        }
    }
}
