using System.Linq;
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// A named filter that the user defined; kept in a project or in a file of the profile. As a
    /// filter of a diagram it matches what its condition matches, everything while it has none.
    /// </summary>
    public class CustomFilter : Filter
    {
        public string Name { get; set; }

        public Filter Filter { get; set; }

        /// <summary>
        /// Offered for every project (kept in the profile), not only for the one it was made in.
        /// </summary>
        public bool IsGlobalFilter { get; set; }

        /// <summary>
        /// Also hides the fields of elements that do not match, not only the elements.
        /// </summary>
        public bool IsFieldFilter { get; set; }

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
            IsGlobalFilter = other.IsGlobalFilter;
            IsFieldFilter = other.IsFieldFilter;
        }

        public override bool Matches(IConcreteDiagramElement item) => Filter?.Matches(item) ?? true;

        public override bool Matches(IModelElement item) => Filter?.Matches(item) ?? true;

        public override bool Matches(IElementField field) => !IsFieldFilter || (Filter?.Matches(field) ?? true);

        public override bool Matches(FilterableRow item) => Filter?.Matches(item) ?? true;

        protected override Filter CloneFilter()
        {
            return new CustomFilter(this) { Filter = Filter?.Clone() };
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("custom-filter");
            xw.WriteAttributeString("name", Name);
            if (IsGlobalFilter) xw.WriteAttributeString("global", "true");
            if (IsFieldFilter) xw.WriteAttributeString("fields", "true");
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
                Filter = Filter.Load(xelem.Elements("filter").FirstOrDefault()),
                IsGlobalFilter = XmlUtils.GetValue(xelem.Attribute("global")) == "true",
                IsFieldFilter = XmlUtils.GetValue(xelem.Attribute("fields")) == "true"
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
