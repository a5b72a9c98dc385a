using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting.Reports
{
    /// <summary>
    /// A column of a report: its header, the expression that gives each row's value, the width the
    /// user gave it and the direction the report is sorted by it.
    /// </summary>
    public class ColumnDefinition
    {
        public ColumnDefinition(string name, string definition)
        {
            Name = name;
            Definition = definition;
        }

        public string Name { get; set; }

        public string Definition { get; set; }

        /// <summary>-1 leaves the width to the grid.</summary>
        public int Width { get; set; } = -1;

        /// <summary>Null when the report is not sorted by the column.</summary>
        public bool? OrderByAscending { get; set; }

        public ColumnDefinition Clone()
        {
            return (ColumnDefinition)MemberwiseClone();
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("column");
            xw.WriteAttributeString("name", Name ?? "");
            xw.WriteAttributeString("definition", Definition ?? "");
            if (Width != -1) xw.WriteAttributeString("width", Width.ToString(CultureInfo.InvariantCulture));
            if (OrderByAscending.HasValue) xw.WriteAttributeString("ascending", OrderByAscending.Value ? "true" : "false");
            xw.WriteEndElement();
        }

        public static ColumnDefinition Load(XElement elem)
        {
            string ascending = XmlUtils.GetValue(elem.Attribute("ascending"));
            return new ColumnDefinition(XmlUtils.GetValue(elem.Attribute("name")), XmlUtils.GetValue(elem.Attribute("definition")))
            {
                Width = elem.Attribute("width") != null ? XmlUtils.GetIntValue(elem.Attribute("width"), -1) : -1,
                OrderByAscending = ascending == null ? (bool?)null : ascending == "true"
            };
        }
    }
}
