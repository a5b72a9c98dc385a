/*
 * Models a relation that points at another relation through one optional text reference, saved as
 * an attribute on its own child element. The property setter ignores unchanged values and any
 * write while the element is locked. Otherwise it marks the element changed, stores the value and
 * raises the notice. SaveDetail and SetDetailsFromXElement must use the same child element and
 * attribute names for the reference to round-trip. Loading assigns through the property, so it can
 * mark the element changed.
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
    public class Idef3SecondOrderRelation : AbstractRelation<ConcreteIdef3SecondOrderRelation>
    {
        private string targetRelationRef;

        public override string TypeName => "idef3-second-order-relation";

        [Comparable]
        [ModelPart]
        public string TargetRelationRef
        {
            get { return this.targetRelationRef; }
            set
            {
                // Unchanged values and writes while locked are dropped without any error or
                // notice.
                if (this.targetRelationRef != value && !this.IsLocked())
                {
                    this.MarkAsChanged();
                    this.targetRelationRef = value;
                    this.OnPropertyChanged(value, "TargetRelationRef");
                }
            }
        }

        protected Idef3SecondOrderRelation() { }

        public Idef3SecondOrderRelation(Project project, string name) : base(project, name) { }
        public Idef3SecondOrderRelation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is ignored; the diagram element depends only on this relation.
        /// </summary>
        public override ConcreteIdef3SecondOrderRelation CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
            => new ConcreteIdef3SecondOrderRelation(this);

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("idef3-second-order-relation");
            // Whitespace-only values are treated like null and left out, so a ref of " " is lost
            // on reload.
            if (!string.IsNullOrWhiteSpace(this.TargetRelationRef))
            {
                xw.WriteAttributeString("target-relation-ref", this.TargetRelationRef);
            }
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var xel = elem.Element("idef3-second-order-relation");
            // When the child element is missing, TargetRelationRef is left as it was rather than
            // reset.
            if (xel is not null)
            {
                this.TargetRelationRef = XmlUtils.GetValue(xel.Attribute("target-relation-ref"));
            }
        }
    }
}
