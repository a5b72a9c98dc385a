/*
 * Models an entity of an entity-relationship diagram as a diagram item that owns a list of
 * attributes and a list of relations. GetConcreteItem wraps it in a ConcreteErdEntity for a given
 * rectangle. SaveDetail writes the attributes as an "attributes" element with "attribute"
 * children, and SetDetailsFromXElement reads that same layout back, so the element and attribute
 * names in both must stay matched. Search first defers to the base item search; only when that
 * fails and the request asks for it does it check each attribute's name, type and description.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Security.Permissions;

using System.Drawing;
using System.Drawing.Drawing2D;

using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Projecting.Searching;
using ElleRen.UndoRedo;
using ElleRen.ProjectXml;

using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.ErdItems
{
    [Serializable]
    public class ErdEntity : AbstractDiagramItem
    {
        /// <summary>
        /// Filled by SetDetailsFromXElement and written by SaveDetail. Loading appends to whatever
        /// the list already holds, so loading into an entity with two attributes yields those two
        /// followed by the loaded ones.
        /// </summary>
        private List<ErdEntityAttribute> attributes = new List<ErdEntityAttribute>();
        public List<ErdEntityAttribute> Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        /// <summary>
        /// Not written by SaveDetail nor read by SetDetailsFromXElement, so its contents are not
        /// part of this class's XML detail.
        /// </summary>
        private List<ErdRelation> relationships = new List<ErdRelation>();
        public List<ErdRelation> Relationships
        {
            get { return relationships; }
            private set { relationships = value; }
        }

        public override string TypeName
        {
            get { return "erd-entity"; }
        }

        protected ErdEntity(){}

        public ErdEntity(Projecting.Project project, string name) : base(project, name) { }

        public ErdEntity(Projecting.Project project, string name, string id) : base(project, name, id) { }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteErdEntity(this, bounds);
        }

        /// <summary>
        /// Always writes an attributes element, empty when the list is empty, so the
        /// Element("attributes") lookup in SetDetailsFromXElement finds it on reload.
        /// </summary>
        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("attributes");
            foreach (ErdEntityAttribute attr in Attributes)
            {
                this.SaveErdAttribute(xw, attr);
            }
            xw.WriteEndElement();
        }

        private void SaveErdAttribute(XmlTextWriter xw, ErdEntityAttribute att)
        {
            xw.WriteStartElement("attribute");
            xw.WriteAttributeString("name", att.Name);
            xw.WriteAttributeString("type", att.Type);
            // Trim is called on TypeSize, so it must not be null here; the other string fields are
            // passed through as they are, and the trimmed size is what is read back.
            xw.WriteAttributeString("type-size", att.TypeSize.Trim() );
            xw.WriteAttributeString("foreign-key", SimXmlWriter.BooleanToString(att.IsForeignKey));
            xw.WriteAttributeString("primary-key", SimXmlWriter.BooleanToString(att.IsPrimaryKey));
            xw.WriteAttributeString("nullable", SimXmlWriter.BooleanToString(att.IsNullable));
            xw.WriteAttributeString("description", att.Description);
            xw.WriteAttributeString("default-value", att.DefaultValue);
            
            xw.WriteEndElement();
        }
        
        protected override void SetDetailsFromXElement(XElement elem)
        {
            ErdEntityAttribute attr;
            // Requires an attributes child; if it is absent, Element returns null and the loop
            // throws NullReferenceException.
            foreach (XElement e in elem.Element("attributes").Elements("attribute"))
            {
                attr = new ErdEntityAttribute();
                attr.Name = SimXmlReader.GetValue(e.Attribute("name"));
                attr.Type = SimXmlReader.GetValue(e.Attribute("type"));
                attr.TypeSize = SimXmlReader.GetValue(e.Attribute("type-size"));
                attr.Description = SimXmlReader.GetValue(e.Attribute("description"));

                attr.IsPrimaryKey = SimXmlReader.GetBoolean(SimXmlReader.GetValue(e.Attribute("primary-key")));
                attr.IsForeignKey = SimXmlReader.GetBoolean(SimXmlReader.GetValue(e.Attribute("foreign-key")));
                attr.IsNullable = SimXmlReader.GetBoolean(SimXmlReader.GetValue(e.Attribute("nullable")));
                attr.DefaultValue = SimXmlReader.GetValue(e.Attribute("default-value"));
                attributes.Add(attr);
            }
        }

        /// <summary>
        /// Returns the base result as soon as it succeeds. Otherwise, if SearchInAttributes is set,
        /// it tries each attribute's name, type and description in that order and returns the first
        /// successful evaluation, else SearchInfo.Unsuccessful.
        /// </summary>
        internal override SearchInfo Search(SearchRequest request)
        {
            SearchInfo info = base.Search(request);

            if (info.Successful)
            {
                return info;
            }

            if (request.SearchInAttributes )
            {
                foreach (ErdEntityAttribute attr in attributes)
                {
                    info = request.EvaluateAttribute(attr.Name);
                    if (info.Successful)
                        return info;

                    info = request.EvaluateAttribute(attr.Type);
                    if(info.Successful)
                        return info;

                    info = request.EvaluateAttribute(attr.Description);
                    if(info.Successful)
                        return info;
                }
            }
            return SearchInfo.Unsuccessful;
        }
    }
}
