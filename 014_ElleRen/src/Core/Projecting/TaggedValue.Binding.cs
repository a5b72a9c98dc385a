using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The tagged value's owner and referenced element, and how tagged values are written to the
    /// project file, read back and bound to the project's elements.
    /// </summary>
    public partial class TaggedValue
    {
        /// <summary>The element, field or folder that carries the tagged value.</summary>
        [NonSerialized]
        private ITaggedValuable owner;
        public ITaggedValuable Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>The element a reference value points at, once bound; its id stands in the value until then.</summary>
        public IModelElement Reference
        {
            get { return Value as IModelElement; }
            set { Value = value; }
        }

        /// <summary>The value as the project file writes it: a referenced element by its id.</summary>
        private string SavedText => Value is IModelElement element ? element.Uid : Text;

        /// <summary>The text of the first tagged value with the tag, or null.</summary>
        public static string GetTaggedValueText(ITaggedValuable owner, string tag)
        {
            return owner?.TaggedValues?.FirstOrDefault(x => x.Name == tag)?.Text;
        }

        public static bool HasTaggedValue(ITaggedValuable owner, string tag)
        {
            return owner?.TaggedValues != null && owner.TaggedValues.Any(x => x.Name == tag);
        }

        public static void SaveTaggedValues(XmlTextWriter xw, ITaggedValuable owner)
        {
            SaveTaggedValues(xw, owner?.TaggedValues);
        }

        /// <summary>
        /// Writes one "tagged-values" element with a "tagged-value" child (name, type, text) for
        /// each; none when there are no tagged values.
        /// </summary>
        public static void SaveTaggedValues(XmlTextWriter xw, IEnumerable<TaggedValue> taggedValues)
        {
            if (taggedValues == null || !taggedValues.Any()) return;
            xw.WriteStartElement("tagged-values");
            foreach (TaggedValue taggedValue in taggedValues)
            {
                xw.WriteStartElement("tagged-value");
                xw.WriteAttributeString("name", taggedValue.Name ?? "");
                xw.WriteAttributeString("type", taggedValue.Type.ToString());
                xw.WriteString(taggedValue.SavedText ?? "");
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>Reads what SaveTaggedValues wrote; the owner is set on each, references stay ids until bound.</summary>
        public static List<TaggedValue> GetTaggedValuesFromXElement(Project project, ITaggedValuable owner, XElement elem)
        {
            var result = new List<TaggedValue>();
            if (elem == null) return result;
            foreach (XElement tv in elem.Elements("tagged-value"))
            {
                Enum.TryParse((string)tv.Attribute("type"), out TaggedValueType type);
                result.Add(new TaggedValue((string)tv.Attribute("name"), type == 0 ? TaggedValueType.Text : type, tv.Value) { Owner = owner });
            }
            return result;
        }

        /// <summary>Reads the "tagged-values" element of an item.</summary>
        public static List<TaggedValue> TaggedValuesFromXElement(XElement elem)
        {
            return GetTaggedValuesFromXElement(null, null, elem?.Element("tagged-values"));
        }

        /// <summary>Points each reference value, read as an element id, at the element of the project.</summary>
        public static void BindTaggedValues(Project project, ITaggedValuable owner)
        {
            if (project == null || owner?.TaggedValues == null) return;
            foreach (TaggedValue taggedValue in owner.TaggedValues.Where(x => x.Type == TaggedValueType.Reference && x.Value is string))
            {
                IModelElement element = project.GetModelElementById((string)taggedValue.Value, true);
                if (element != null) taggedValue.Value = element;
            }
        }
    }
}
