/*
 * Models a transition link with a kind and an optional elaboration reference, both kept on one
 * child element in XML. Each property setter acts only when the value changes and the element is
 * not locked, then marks the element changed, stores the value and raises a notice. SaveDetail
 * always writes the kind but writes the ref only when it has non-whitespace text.
 * SetDetailsFromXElement reads both back through the properties. The icon key shown for the link
 * is chosen from the current kind.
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
    public class Idef3TransitionLink : AbstractRelation<ConcreteIdef3TransitionLink>
    {
        private Idef3TransitionKind kind;
        private string elaborationRef;

        public override string TypeName => "idef3-transition-link";

        [Comparable]
        [ModelPart]
        public Idef3TransitionKind Kind
        {
            get { return this.kind; }
            set
            {
                if (this.kind != value && !this.IsLocked())
                {
                    this.MarkAsChanged();
                    this.kind = value;
                    this.OnPropertyChanged(value, "Kind");
                }
            }
        }

        [Comparable]
        [ModelPart]
        public string ElaborationRef
        {
            get { return this.elaborationRef; }
            set
            {
                if (this.elaborationRef != value && !this.IsLocked())
                {
                    this.MarkAsChanged();
                    this.elaborationRef = value;
                    this.OnPropertyChanged(value, "ElaborationRef");
                }
            }
        }

        protected Idef3TransitionLink() { }

        public Idef3TransitionLink(Project project, string name) : base(project, name) { }
        public Idef3TransitionLink(Project project, string name, string id) : base(project, name, id) { }

        public override ConcreteIdef3TransitionLink CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
            => new ConcreteIdef3TransitionLink(this);

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("idef3-transition-link");
            // The kind is written on every save, by its enum name, even when it holds the default
            // value.
            xw.WriteAttributeString("kind", this.Kind.ToString());
            if (!string.IsNullOrWhiteSpace(this.ElaborationRef))
            {
                xw.WriteAttributeString("elaboration-ref", this.ElaborationRef);
            }
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var xel = elem.Element("idef3-transition-link");
            if (xel is not null)
            {
                // Weak is passed as the fallback to ParseEnum; the null-conditional passes null
                // when the attribute is absent instead of throwing.
                this.Kind = Parsers.ParseEnum(xel.Attribute("kind")?.Value, Idef3TransitionKind.Weak);
                this.ElaborationRef = XmlUtils.GetValue(xel.Attribute("elaboration-ref"));
            }
        }

        /// <summary>
        /// Weak and Strong each get their own icon key. Any other value, including a number cast to
        /// the enum that names no member, gets the general key.
        /// </summary>
        public override string GetIconKey() => this.Kind switch
        {
            Idef3TransitionKind.Weak => "Idef3WeakTransitionLink",
            Idef3TransitionKind.Strong => "Idef3StrongTransitionLink",
            _ => "Idef3TransitionLink",
        };
    }
}
