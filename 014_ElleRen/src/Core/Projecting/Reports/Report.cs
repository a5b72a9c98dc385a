using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Filters;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting.Reports
{
    /// <summary>
    /// A list of the project's elements or fields (Query names which) with columns of values that
    /// expressions give, a filter on its rows and the column it is sorted by; kept in a project or
    /// in a file of the profile.
    /// </summary>
    public class Report
    {
        public Report()
        {
        }

        /// <summary>A new report of the name, not yet saved.</summary>
        public Report(string name)
        {
            Name = name;
        }

        public Report(Report other)
        {
            Name = other.Name;
            Query = other.Query;
            Filter = other.Filter == null ? null : new CustomFilter(other.Filter);
            FileName = other.FileName;
            Columns.Set(other.Columns.Select(x => x.Clone()));
        }

        public string Name { get; set; }

        /// <summary>What the rows are: "Project.AllModelElements" or "Project.AllFields".</summary>
        public string Query { get; set; }

        /// <summary>The condition on the rows; null shows all.</summary>
        public CustomFilter Filter { get; set; }

        public ReportColumns Columns { get; } = new ReportColumns();

        /// <summary>The file it was loaded from or saved to; null for a report of the project.</summary>
        public GarreTixPath FileName { get; set; }

        /// <summary>Sorts the rows by the column; the other columns lose their order.</summary>
        public void SetOrderByColumn(ColumnDefinition column, bool ascending)
        {
            foreach (ColumnDefinition other in Columns)
                other.OrderByAscending = other == column ? ascending : null;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("report");
            xw.WriteAttributeString("name", Name ?? "");
            if (Query != null) xw.WriteAttributeString("query", Query);
            xw.WriteStartElement("columns");
            foreach (ColumnDefinition column in Columns)
                column.Save(xw);
            xw.WriteEndElement();
            Filter?.Save(xw);
            xw.WriteEndElement();
        }

        public void Save(GarreTixPath fileName)
        {
            FileName = fileName;
            using (XmlTextWriter xw = ApplicationProfile.Default.GetXmlTextWriter(fileName))
            {
                xw.Formatting = Formatting.Indented;
                Save(xw);
            }
        }

        public static Report Load(XElement xelem)
        {
            Report report = new Report
            {
                Name = XmlUtils.GetValue(xelem.Attribute("name")),
                Query = XmlUtils.GetValue(xelem.Attribute("query")),
                Filter = xelem.Element("custom-filter") == null ? null : CustomFilter.Load(xelem.Element("custom-filter"))
            };
            XElement columns = xelem.Element("columns");
            if (columns != null)
                report.Columns.Set(columns.Elements("column").Select(ColumnDefinition.Load));
            return report;
        }

        public static Report Load(GarreTixPath fileName)
        {
            Report report = Load(XDocument.Parse(ApplicationProfile.Default.LoadTextFile(fileName, true)).Root);
            report.FileName = fileName;
            return report;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The columns of a report, in their order.</summary>
    public class ReportColumns : IEnumerable<ColumnDefinition>
    {
        private readonly List<ColumnDefinition> columns = new List<ColumnDefinition>();

        public int Count => columns.Count;

        public void Set(IEnumerable<ColumnDefinition> definitions)
        {
            columns.Clear();
            if (definitions != null) columns.AddRange(definitions);
        }

        public IEnumerator<ColumnDefinition> GetEnumerator() => columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A report file of the profile, known by its name until it is loaded.</summary>
    public class ReportLink
    {
        public ReportLink(GarreTixPath fileName, string name)
        {
            FileName = fileName;
            Name = name;
        }

        public GarreTixPath FileName { get; }

        public string Name { get; }

        /// <summary>Reads the report from its file.</summary>
        public Report LoadMacro()
        {
            return Report.Load(FileName);
        }

        public static ReportLink Load(GarreTixPath fileName)
        {
            XElement root = XDocument.Parse(ApplicationProfile.Default.LoadTextFile(fileName, true)).Root;
            return new ReportLink(fileName, XmlUtils.GetValue(root.Attribute("name")));
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The reports saved in the user's profile folder, loaded once on first use and shared through
    /// Default.
    /// </summary>
    public class GlobalReports
    {
        private static GlobalReports _default;

        private List<ReportLink> reports;

        public static GlobalReports Default => _default ??= new GlobalReports();

        public List<ReportLink> Reports => reports ??= Load();

        private static List<ReportLink> Load()
        {
            return ApplicationProfile.Default.ListFiles(ApplicationProfileFileKind.Reports, null, System.IO.SearchOption.TopDirectoryOnly)
                .Select(ReportLink.Load).ToList();
        }

        public void Reload()
        {
            reports = Load();
        }

        /// <summary>Saves the report under the name in the profile's reports folder and lists it.</summary>
        public static void Save(Report report, string name)
        {
            report.Name = name;
            GarreTixPath path = report.FileName ?? ApplicationProfile.Default.GetFilePathFromReports(IOUtils.GetCorrectFileName(name), true);
            report.Save(path);
            Default.Reports.RemoveAll(x => x.FileName?.ToString() == path.ToString());
            Default.Reports.Add(new ReportLink(path, name));
        }
    }
}
