/*
 * Models a relation that carries one optional text reference, which round-trips through an XML
 * attribute on a child element. The property setter acts only when the new value differs and the
 * element is not locked. It then marks the element changed, stores the value and raises the change
 * notice. SaveDetail writes the child element with the attribute. SetDetailsFromXElement looks up
 * that same child element name and assigns the attribute back through the property, so loading
 * also goes through the lock and change checks.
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
    public class Idef3RelationalLink : AbstractRelation<ConcreteIdef3RelationalLink>
    {
        private string elaborationRef;

        public override string TypeName => "idef3-relational-link";

        [Comparable]
        [ModelPart]
        public string ElaborationRef
        {
            get { return this.elaborationRef; }
            set
            {
                // Assigning the current value, or any value while locked, is silently ignored: no
                // change mark and no notice.
                if (this.elaborationRef != value && !this.IsLocked())
                {
                    this.MarkAsChanged();
                    this.elaborationRef = value;
                    this.OnPropertyChanged(value, "ElaborationRef");
                }
            }
        }

        protected Idef3RelationalLink() { }

        public Idef3RelationalLink(Project project, string name) : base(project, name) { }
        public Idef3RelationalLink(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are not used; the link's diagram element is built from this model element
        /// alone.
        /// </summary>
        public override ConcreteIdef3RelationalLink CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
            => new ConcreteIdef3RelationalLink(this);

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("idef3-relational-link");
            // A null, empty or whitespace-only ref is not written. For example, "  " produces a
            // bare child element, so that value does not survive a save and reload.
            if (!string.IsNullOrWhiteSpace(this.ElaborationRef))
            {
                xw.WriteAttributeString("elaboration-ref", this.ElaborationRef);
            }
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var xel = elem.Element("idef3-relational-link");
            // If the child element is absent, ElaborationRef keeps whatever value it already had
            // instead of being cleared.
            if (xel is not null)
            {
                this.ElaborationRef = XmlUtils.GetValue(xel.Attribute("elaboration-ref"));
            }
        }
    }
}
