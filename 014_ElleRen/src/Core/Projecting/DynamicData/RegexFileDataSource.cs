/*
 * Holds the pattern, the by-lines switch and the line delimiters of a text file read by regular
 * expression, and builds a RegexFileLoader from them on each GetItems or GetColumns call. A
 * setting changes only when the new value differs and the source is not locked. Save writes the
 * pattern and switch before the base content and the delimiter list after it, and LoadConcrete
 * reads them back in the same order.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.IO;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting.DynamicData
{
    /// <summary>
    /// Reads the records of a text file by a regular expression: each match is a record of its
    /// groups' values, matched in each line (ProcessByLines) or in the whole text.
    /// </summary>
    [Serializable]
    public class RegexFileDataSource : FileDataSource
    {
        public const string Type = "regex";

        private string regex;
        /// <summary>
        /// Matching line by line is the default, both here and when the saved attribute is missing.
        /// </summary>
        private bool processByLines = true;
        private NotifyingList<string> lineDelimiters;

        public RegexFileDataSource(Project project) : base(project)
        {
        }

        public override string DataSourceType => Type;

        public override string TypeName => "RegexFile";

        public string Regex
        {
            get { return regex; }
            set { if (regex != value && !IsLocked()) { regex = value; OnPropertyChanged(value); } }
        }

        public bool ProcessByLines
        {
            get { return processByLines; }
            set { if (processByLines != value && !IsLocked()) { processByLines = value; OnPropertyChanged(value); } }
        }

        public NotifyingList<string> LineDelimiters => lineDelimiters;

        protected override void InitializeLists()
        {
            base.InitializeLists();
            // ??= keeps a list that already exists. The default delimiters are the three
            // line-break forms.
            lineDelimiters ??= new NotifyingList<string>(this, nameof(lineDelimiters), ["\n", "\r", "\r\n"]);
        }

        private RegexFileLoader CreateLoader()
        {
            // The loader gets a copy of the delimiter list as an array, so later edits do not
            // reach it.
            return new RegexFileLoader(FileName, Encoding)
            {
                RegexPattern = regex,
                ParseByLines = processByLines,
                LineDelimiters = lineDelimiters.ToArray()
            };
        }

        public override List<DataSourceItem> GetItems(int skip = 0, int take = 10)
        {
            return LoadItems(CreateLoader(), skip, take);
        }

        public override List<string> GetColumns()
        {
            return GetFileColumns(CreateLoader());
        }

        protected override void SaveInternal(XmlTextWriter xw)
        {
            xw.WriteAttributeString("regex", regex);
            xw.WriteAttributeString("by-lines", XmlUtils.BooleanToString(processByLines));
            base.SaveInternal(xw);
            WriteDelimiters(xw, "line-delimiters", lineDelimiters);
        }

        public override void LoadConcrete(XElement elem)
        {
            base.LoadConcrete(elem);
            regex = XmlUtils.GetValue(elem.Attribute("regex")!);
            // A missing by-lines attribute gives true, the same as the field's default.
            processByLines = XmlUtils.GetBooleanValue(elem.Attribute("by-lines")!, true);
            ReadDelimiters(elem, "line-delimiters", lineDelimiters);
        }
    }
}
