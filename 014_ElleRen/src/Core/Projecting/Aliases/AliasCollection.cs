using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting.Aliases
{
    /// <summary>
    /// An element's aliases, one per alias group; DefaultValue stands for no group.
    /// </summary>
    public class AliasCollection
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string DefaultValue { get; set; }

        /// <summary>The alias of the group (by its name); DefaultValue for no group; null when there is none.</summary>
        public string GetValue(AliasGroup group)
        {
            if (group == null) return DefaultValue;
            values.TryGetValue(group.Name ?? "", out string value);
            return value;
        }

        /// <summary>Sets the alias of the group; an empty alias removes it.</summary>
        public void SetValue(AliasGroup group, string value)
        {
            if (group == null)
            {
                DefaultValue = value;
                return;
            }
            if (string.IsNullOrEmpty(value))
                values.Remove(group.Name ?? "");
            else
                values[group.Name ?? ""] = value;
        }

        public int Count
        {
            get { return values.Count; }
        }

        public void Save(XmlWriter xw)
        {
            if (values.Count == 0 && DefaultValue == null) return;
            xw.WriteStartElement("aliases");
            if (DefaultValue != null) xw.WriteAttributeString("default", DefaultValue);
            foreach (var pair in values)
            {
                xw.WriteStartElement("alias");
                xw.WriteAttributeString("group", pair.Key);
                xw.WriteString(pair.Value);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        public void Load(XElement elem)
        {
            values.Clear();
            if (elem == null) return;
            DefaultValue = (string)elem.Attribute("default");
            foreach (XElement alias in elem.Elements("alias"))
                values[(string)alias.Attribute("group") ?? ""] = alias.Value;
        }
    }
}
