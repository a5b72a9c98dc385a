using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Model;

namespace ElleRen.Core.CustomDiagramming
{
    /// <summary>
    /// A property that the elements of one custom element definition carry: its name, its kind
    /// and, for enumerated values, the values to choose from. The elements keep the values by the
    /// property's name.
    /// </summary>
    [Serializable]
    public class PropertyDefinition
    {
        public string Name { get; set; }

        public PropertyType Type { get; set; } = PropertyType.Text;

        public AddionalPropertyTypeDefinition TypeDefinition { get; set; }

        /// <summary>
        /// The type of the values an element holds for this property.
        /// </summary>
        public Type GetValueType()
        {
            switch (Type)
            {
                case PropertyType.Integer: return typeof(int);
                case PropertyType.Decimal: return typeof(decimal);
                case PropertyType.Date: return typeof(DateTime?);
                case PropertyType.Boolean: return typeof(bool);
                default: return typeof(string);
            }
        }

        /// <summary>
        /// How the element property page shows this property.
        /// </summary>
        public ModelPartAttribute GetModelPart()
        {
            return new ModelPartAttribute { Name = Name, IsMultiLineString = Type == PropertyType.MultilineText };
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("property");
            xw.WriteAttributeString("name", Name);
            xw.WriteAttributeString("type", Type.ToString());
            TypeDefinition?.Save(xw);
            xw.WriteEndElement();
        }

        public static PropertyDefinition GetFromXElement(XElement xElem)
        {
            PropertyDefinition result = new PropertyDefinition { Name = XmlUtils.GetValue(xElem.Attribute("name")) };
            if (Enum.TryParse(XmlUtils.GetValue(xElem.Attribute("type")), out PropertyType type))
                result.Type = type;
            XElement enumeration = xElem.Element("enumeration");
            if (enumeration != null)
                result.TypeDefinition = EnumerationTypeDefinition.LoadFromElement(enumeration);
            return result;
        }

        /// <summary>
        /// Writes every value the element holds, also those of properties the definition no longer
        /// names, so that nothing is lost while a definition is missing.
        /// </summary>
        public static void SavePropertyValues(XmlTextWriter xw, ElementDefinition definition, IDictionary<string, object> values)
        {
            if (values == null)
                return;
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (pair.Value == null)
                    continue;
                xw.WriteStartElement("property-value");
                xw.WriteAttributeString("name", pair.Key);
                xw.WriteString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the values SavePropertyValues wrote, each as the type its property definition
        /// names; a value of a property the definition does not name stays text.
        /// </summary>
        public static Dictionary<string, object> LoadPropertyValues(XElement xElem, ElementDefinition definition)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (xElem == null)
                return result;
            foreach (XElement valueElement in xElem.Elements("property-value"))
            {
                string name = XmlUtils.GetValue(valueElement.Attribute("name"));
                PropertyDefinition property = definition?.Properties.Find(x => x.Name == name);
                Type type = property?.GetValueType() ?? typeof(string);
                type = Nullable.GetUnderlyingType(type) ?? type;
                result[name] = Convert.ChangeType(valueElement.Value, type, CultureInfo.InvariantCulture);
            }
            return result;
        }
    }
}
