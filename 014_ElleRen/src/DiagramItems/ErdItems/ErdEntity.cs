using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Projecting;
using ElleRen.Projecting.Searching;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.ErdItems {
    [Serializable]
    public class ErdEntity : AbstractDiagramItem {
        public override string TypeName {
            get { return "erd-entity"; }
        }

        private List<ErdEntityAttribute> attributes = new List<ErdEntityAttribute>();
        public List<ErdEntityAttribute> Attributes {
            get { return attributes; }
            set { attributes = value; }
        }

        private List<ErdRelation> relationships = new List<ErdRelation>();
        public List<ErdRelation> Relationships {
            get { return relationships; }
            private set { relationships = value; }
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

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds) {
            return new ConcreteErdEntity(this, bounds);
        }

        /// <summary>
        /// One "attributes" element is always written, even with no attributes, and
        /// SetDetailsFromXElement requires it. Booleans go through SimXmlWriter.BooleanToString and
        /// are read by SimXmlReader.GetBoolean, so the pair must agree.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) {
            xw.WriteStartElement("attributes");
            foreach (ErdEntityAttribute att in Attributes) {
                SaveErdAttribute(xw, att);
            }

            xw.WriteEndElement();
        }

        private void SaveErdAttribute(XmlTextWriter xw, ErdEntityAttribute att) {
            xw.WriteStartElement("attribute");
            xw.WriteAttributeString("name", att.Name);
            xw.WriteAttributeString("type", att.Type);
            // The type size is stored trimmed, through TryTrim.
            xw.WriteAttributeString("type-size", StringUtils.TryTrim(att.TypeSize));
            xw.WriteAttributeString("foreign-key", SimXmlWriter.BooleanToString(att.IsForeignKey));
            xw.WriteAttributeString("primary-key", SimXmlWriter.BooleanToString(att.IsPrimaryKey));
            xw.WriteAttributeString("nullable", SimXmlWriter.BooleanToString(att.IsNullable));
            xw.WriteAttributeString("description", att.Description);
            xw.WriteAttributeString("default-value", att.DefaultValue);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Requires the "attributes" element. Loaded attributes are appended to the current list,
        /// not put in its place. Each attribute name here must match the one written in
        /// SaveErdAttribute.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement elem) {
            foreach (XElement att in elem.Element("attributes").Elements("attribute")) {
                ErdEntityAttribute attNew = new ErdEntityAttribute();
                attNew.Name = SimXmlReader.GetValue(att.Attribute("name"));
                attNew.Type = SimXmlReader.GetValue(att.Attribute("type"));
                attNew.TypeSize = SimXmlReader.GetValue(att.Attribute("type-size"));
                attNew.Description = SimXmlReader.GetValue(att.Attribute("description"));
                attNew.IsPrimaryKey = SimXmlReader.GetBoolean(SimXmlReader.GetValue(att.Attribute("primary-key")));
                attNew.IsForeignKey = SimXmlReader.GetBoolean(SimXmlReader.GetValue(att.Attribute("foreign-key")));
                attNew.IsNullable = SimXmlReader.GetBoolean(SimXmlReader.GetValue(att.Attribute("nullable")));
                attNew.DefaultValue = SimXmlReader.GetValue(att.Attribute("default-value"));
                this.attributes.Add(attNew);
            }
        }

        /// <summary>
        /// The base search runs first, then each attribute's name, type and description in order,
        /// and the first hit is returned. Type size and default value are never searched.
        /// Attributes are checked only when SearchInAttributes is set.
        /// </summary>
        public override SearchInfo Search(SearchRequest request) {
            SearchInfo baseInfo = base.Search(request);
            if (baseInfo.Successful) {
                return baseInfo;
            }

            if (request.SearchInAttributes) {
                foreach (ErdEntityAttribute att in this.attributes) {
                    baseInfo = request.EvaluateAttribute(att.Name);
                    if (baseInfo.Successful) {
                        return baseInfo;
                    }

                    baseInfo = request.EvaluateAttribute(att.Type);
                    if (baseInfo.Successful) {
                        return baseInfo;
                    }

                    baseInfo = request.EvaluateAttribute(att.Description);
                    if (baseInfo.Successful) {
                        return baseInfo;
                    }
                }
            }

            return SearchInfo.Unsuccessful;
        }
    }
}
