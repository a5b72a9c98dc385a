using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// A named filter that the user defined; kept in a project or in a file of the profile.
    /// </summary>
    public class CustomFilter
    {
        public string Name { get; set; }

        public Filter Filter { get; set; }

        /// <summary>
        /// The file that it was loaded from or saved to.
        /// </summary>
        public GarreTixPath FileName { get; set; }

        public CustomFilter(string name)
        {
            Name = name;
        }

        public CustomFilter(CustomFilter other)
        {
            Name = other.Name;
            Filter = other.Filter;
            FileName = other.FileName;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("custom-filter");
            xw.WriteAttributeString("name", Name);
            Filter?.Save(xw);
            xw.WriteEndElement();
        }

        public void Save(GarreTixPath fileName)
        {
            FileName = fileName;
            Save();
        }

        public void Save()
        {
            using (XmlTextWriter xw = ApplicationProfile.Default.GetXmlTextWriter(FileName))
            {
                xw.Formatting = Formatting.Indented;
                Save(xw);
            }
        }

        public static CustomFilter Load(XElement xelem)
        {
            return new CustomFilter(XmlUtils.GetValue(xelem.Attribute("name")))
            {
                Filter = Filter.Load(xelem.Elements("filter").FirstOrDefault())
            };
        }

        public static CustomFilter Load(GarreTixPath fileName)
        {
            CustomFilter filter = Load(XDocument.Parse(ApplicationProfile.Default.LoadTextFile(fileName, true)).Root);
            filter.FileName = fileName;
            return filter;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A filter file of the profile, known by its name until it is loaded.
    /// </summary>
    public class FilterLink
    {
        public GarreTixPath FileName { get; }

        public string Name { get; }

        public FilterLink(GarreTixPath fileName, string name)
        {
            FileName = fileName;
            Name = name;
        }

        public static FilterLink Load(GarreTixPath fileName)
        {
            XElement root = XDocument.Parse(ApplicationProfile.Default.LoadTextFile(fileName, true)).Root;
            return new FilterLink(fileName, XmlUtils.GetValue(root.Attribute("name")));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
