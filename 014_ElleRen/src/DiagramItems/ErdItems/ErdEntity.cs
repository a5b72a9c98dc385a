using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Erd {
    /// <summary>
    /// An entity-relationship entity: its attributes (kept by <see cref="BaseErdEntity{T}"/>) and
    /// its indexes, written to and read from the "attributes" and "indexes" XML elements.
    /// </summary>
    [Serializable]
    public class ErdEntity : BaseErdEntity<ConcreteErdEntity> {
        public override string TypeName {
            get { return "erd-entity"; }
        }

        private List<ErdEntityIndex> indexes = new List<ErdEntityIndex>();
        public List<ErdEntityIndex> Indexes {
            get { return indexes; }
        }

        /// <summary>Sample rows of the entity's data (the rows of its table), null while it has none.</summary>
        public ErdEntityData Data { get; set; }

        private readonly List<ErdEntityXorGroup> xorGroups = new List<ErdEntityXorGroup>();

        /// <summary>The entity's exclusive-OR groups of relationships.</summary>
        public List<ErdEntityXorGroup> XorGroups {
            get { return xorGroups; }
        }

        /// <summary>
        /// The ERD relationships that this entity is an end of.
        /// </summary>
        public List<ErdRelation> ErdRelationships {
            get { return Relations.OfType<ErdRelation>().ToList(); }
        }

        protected ErdEntity()
            : base() {

        }

        public ErdEntity(Project project, string name)
            : base(project, name) {
        }

        public ErdEntity(Project project, string name, string id)
            : base(project, name, id) {
        }

        public override ConcreteErdEntity CreateTypedDiagramElement(RectangleF bounds) {
            return new ConcreteErdEntity(this, bounds);
        }

        public void AddIndex(ErdEntityIndex index) {
            MarkAsChanged();
            index.Owner = this;
            indexes.Add(index);
        }

        /// <summary>
        /// One "attributes" element is always written, even with no attributes, and
        /// SetDetailsFromXElement requires it.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) {
            SaveBaseErdDetails(xw);
            xw.WriteStartElement("attributes");
            foreach (ErdEntityAttribute att in Attributes) {
                att.Save(xw);
            }

            xw.WriteEndElement();

            xw.WriteStartElement("indexes");
            foreach (ErdEntityIndex index in indexes) {
                index.Save(xw);
            }

            xw.WriteEndElement();
        }

        /// <summary>
        /// Requires the "attributes" element. Loaded attributes are appended to the current list,
        /// not put in its place; the indexes' attribute references are bound to them by uid.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
            LoadBaseErdDetails(reader, elem);
            foreach (XElement att in elem.Element("attributes").Elements("attribute")) {
                AddAttribute(ErdEntityAttribute.GetFromXElement(Project, att));
            }

            XElement indexesElem = elem.Element("indexes");
            if (indexesElem == null) {
                return;
            }

            foreach (XElement indexElem in indexesElem.Elements("index")) {
                ErdEntityIndex index = ErdEntityIndex.GetFromXElement(Project, indexElem);
                foreach (ErdEntityIndexAttribute indexAttribute in index.IndexAttributes) {
                    indexAttribute.Attribute = Attributes.FirstOrDefault(x => x.Uid == indexAttribute.Attribute.Uid) ?? indexAttribute.Attribute;
                }

                AddIndex(index);
            }
        }
    }
}
