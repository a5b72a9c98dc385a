using System;
using System.Linq;
using System.Xml;

namespace ElleRen.Core.Generation.Templates
{
    /// <summary>
    /// Settings of one template file: the type written for untyped items and how element names are
    /// adjusted in the generated code and in output file names. Stored as "setting" elements with a
    /// name and a value.
    /// </summary>
    public class TemplateFileSettings
    {
        public string DefaultType { get; set; }

        public Settings.NameAdjustmentType NameAdjustmentType { get; set; }

        /// <summary>
        /// Takes one stored setting; an unknown name or an unknown adjustment is ignored.
        /// </summary>
        public void SetSetting(string name, string value)
        {
            switch (name)
            {
                case nameof(DefaultType):
                    DefaultType = value;
                    break;
                case nameof(NameAdjustmentType):
                    if (Enum.TryParse(value, out Settings.NameAdjustmentType adjustment))
                        NameAdjustmentType = adjustment;
                    break;
            }
        }

        public void Save(XmlTextWriter xw)
        {
            SaveSetting(xw, nameof(DefaultType), DefaultType ?? "");
            SaveSetting(xw, nameof(NameAdjustmentType), NameAdjustmentType.ToString());
        }

        private static void SaveSetting(XmlTextWriter xw, string name, string value)
        {
            xw.WriteStartElement("setting");
            xw.WriteAttributeString("name", name);
            xw.WriteAttributeString("value", value);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Output file names are adjusted like the names in the code.
        /// </summary>
        public string AdjustFileName(string name)
        {
            return AdjustName(name);
        }

        /// <summary>
        /// "Order item" gives "Orderitem", "orderItem", "Order_item" or "Order-item"; None keeps it.
        /// </summary>
        public string AdjustName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            string[] words = name.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            switch (NameAdjustmentType)
            {
                case Settings.NameAdjustmentType.RemoveSpaces:
                    return string.Concat(words);
                case Settings.NameAdjustmentType.CamelCase:
                    return string.Concat(words.Select((w, i) => (i == 0 ? char.ToLowerInvariant(w[0]) : char.ToUpperInvariant(w[0])) + w.Substring(1)));
                case Settings.NameAdjustmentType.AddUnderscores:
                    return string.Join("_", words);
                case Settings.NameAdjustmentType.Hyphen:
                    return string.Join("-", words);
                default:
                    return name;
            }
        }
    }
}
