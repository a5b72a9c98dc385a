/*
 * Wraps a template parameter as a field of a classifier, so that it can be listed, renamed, parsed
 * from text and saved like other fields. Name, kind and default value are read and written
 * straight through to the wrapped parameter, which the field keeps for its whole life. Save writes
 * an element carrying the field's id around the parameter's own output. GetFromXElement reads the
 * nested template-parameter element back and then restores the saved id.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A template parameter as a field of a classifier: it shows its template parameter
    /// ("T : class = int") in the classifier's template box.
    /// </summary>
    [Serializable]
    public class UmlTemplateParameterField : UmlField
    {
        public const string XmlTagName = "template-parameter-field";

        /// <summary>
        /// A fresh uid with the "tp" prefix is made, and the versioned id is set to the same value
        /// so that the two match from the start.
        /// </summary>
        public UmlTemplateParameterField(UmlTemplateParameter templateParameter)
        {
            Uid = NewUid("tp");
            VersionedEntityId = Uid;
            TemplateParameter = templateParameter;
        }

        public UmlTemplateParameterField(string name) : this(new UmlTemplateParameter(name))
        {
        }

        public override string TypeName => XmlTagName;

        public UmlTemplateParameter TemplateParameter { get; }

        /// <summary>The parameter's kind and default value, kept by its template parameter.</summary>
        public string Kind
        {
            get { return TemplateParameter.Kind; }
            set { TemplateParameter.Kind = value; }
        }

        public string DefaultValue
        {
            get { return TemplateParameter.DefaultValue; }
            set { TemplateParameter.DefaultValue = value; }
        }

        public override string Name
        {
            get { return TemplateParameter.Name; }
            set
            {
                // Setting the name it already has returns early, so a rename that changes nothing
                // records no change. A real rename is marked before the new name is stored.
                if (TemplateParameter.Name == value) return;
                MarkAsChanged();
                TemplateParameter.Name = value;
            }
        }

        public override string ToString()
        {
            return TemplateParameter.GetTemplateParameterString();
        }

        /// <summary>
        /// A field of the parameter written as "name : kind = default value".
        /// </summary>
        public static UmlTemplateParameterField ParseTemplateParameter(Project project, string text)
        {
            return new UmlTemplateParameterField(UmlTemplateParameter.ParseTemplateParameter(project, text));
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlTagName);
            xw.WriteAttributeString("id", Uid);
            TemplateParameter.Save(xw);
            xw.WriteEndElement();
        }

        public static UmlTemplateParameterField GetFromXElement(Project project, XElement elem)
        {
            // The parameter is rebuilt from the child element, and the field around it starts with
            // a freshly made uid.
            var field = new UmlTemplateParameterField(UmlTemplateParameter.GetFromXElement(project, elem.Element("template-parameter")));
            string id = (string)elem.Attribute("id");
            // The saved id replaces the fresh uid and is set on both ids, so references written
            // against it still resolve. A missing or empty id keeps the fresh one.
            if (!string.IsNullOrEmpty(id)) field.Uid = field.VersionedEntityId = id;
            return field;
        }
    }
}
