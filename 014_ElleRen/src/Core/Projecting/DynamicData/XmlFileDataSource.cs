/*
 * Reads records from an XML file by an XPath expression, without a separate loader. GetRecords
 * loads the whole document and selects the elements. GetColumns names the first record's
 * attributes and child elements, and GetItems reads each record's values in that column order,
 * filling Key and Name from the configured column indexes.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting.DynamicData
{
    /// <summary>
    /// Reads the records of an XML file: the elements that XmlPath (an XPath) selects, one record
    /// each; the columns are the first record's attributes and child elements, by name.
    /// </summary>
    [Serializable]
    public class XmlFileDataSource : FileDataSource
    {
        public const string Type = "xml";

        private string xmlPath;

        public XmlFileDataSource(Project project) : base(project)
        {
        }

        public override string DataSourceType => Type;

        public override string TypeName => "XmlFile";

        public string XmlPath
        {
            get { return xmlPath; }
            set { if (xmlPath != value && !IsLocked()) { xmlPath = value; OnPropertyChanged(value); } }
        }

        private List<XElement> GetRecords()
        {
            // An empty file name or path gives no records, and no file is opened.
            if (string.IsNullOrEmpty(FileName) || string.IsNullOrEmpty(xmlPath)) return new List<XElement>();
            return XDocument.Load(FileName).XPathSelectElements(xmlPath).ToList();
        }

        public override List<string> GetColumns()
        {
            XElement first = GetRecords().FirstOrDefault();
            if (first == null) return new List<string>();
            // Attributes come first, then child elements; a name used by both appears once.
            return first.Attributes().Select(x => x.Name.LocalName).Concat(first.Elements().Select(x => x.Name.LocalName)).Distinct().ToList();
        }

        public override List<DataSourceItem> GetItems(int skip = 0, int take = 10)
        {
            // GetColumns loads the file itself, so the document is parsed once for the columns and
            // again for the records.
            List<string> columns = GetColumns();
            var items = new List<DataSourceItem>();
            foreach (XElement record in GetRecords().Skip(skip).Take(take))
            {
                // An attribute wins over a child element of the same name, and a missing value
                // becomes an empty string. Records shaped unlike the first are read by the first
                // record's columns only.
                string[] data = columns.Select(x => (string)record.Attribute(x) ?? (string)record.Element(x) ?? "").ToArray();
                var item = new DataSourceItem(data);
                // Indexes outside the columns, such as a negative one, leave Key and Name unset.
                if (KeyColumnIndex >= 0 && KeyColumnIndex < data.Length) item.Key = data[KeyColumnIndex];
                if (NameColumnIndex >= 0 && NameColumnIndex < data.Length) item.Name = data[NameColumnIndex];
                items.Add(item);
            }
            return items;
        }

        protected override void SaveInternal(XmlTextWriter xw)
        {
            xw.WriteAttributeString("xml-path", xmlPath);
            base.SaveInternal(xw);
        }

        public override void LoadConcrete(XElement elem)
        {
            base.LoadConcrete(elem);
            xmlPath = XmlUtils.GetValue(elem.Attribute("xml-path")!);
        }
    }
}
