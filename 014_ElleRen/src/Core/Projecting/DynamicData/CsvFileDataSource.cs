/*
 * Holds a delimited file's quote and delimiter settings and builds a fresh CsvLoader from them on
 * each GetItems or GetColumns call, so a changed setting takes effect on the next read with no
 * cached state to clear. Save writes the quotes as attributes before the base class's content and
 * the two delimiter lists after it. LoadConcrete reads them back in the same order and keeps the
 * current quote for any attribute that yields no value.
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
    /// Reads the records of a delimited text (CSV) file: values split by the value delimiters,
    /// records by the line delimiters, quoted values kept whole.
    /// </summary>
    [Serializable]
    public class CsvFileDataSource : FileDataSource
    {
        public const string Type = "csv";

        private string startQuote = "\"";
        private string endQuote = "\"";
        private string quoteEscape = "\"";
        private NotifyingList<string> lineDelimiters;
        private NotifyingList<string> valueDelimiters;

        public CsvFileDataSource(Project project) : base(project)
        {
        }

        public override string DataSourceType => Type;

        public override string TypeName => "CsvFile";

        public string StartQuote
        {
            get { return startQuote; }
            // The setter ignores an unchanged value and any change while the source is locked;
            // only a real change is stored and reported through OnPropertyChanged.
            set { if (startQuote != value && !IsLocked()) { startQuote = value; OnPropertyChanged(value); } }
        }

        public string EndQuote
        {
            get { return endQuote; }
            set { if (endQuote != value && !IsLocked()) { endQuote = value; OnPropertyChanged(value); } }
        }

        public string QuoteEscape
        {
            get { return quoteEscape; }
            set { if (quoteEscape != value && !IsLocked()) { quoteEscape = value; OnPropertyChanged(value); } }
        }

        public NotifyingList<string> LineDelimiters => lineDelimiters;

        public NotifyingList<string> ValueDelimiters => valueDelimiters;

        protected override void InitializeLists()
        {
            base.InitializeLists();
            // ??= leaves a list that already exists, and its items, untouched on a repeated call.
            // The defaults are the three line-break forms and a comma.
            lineDelimiters ??= new NotifyingList<string>(this, nameof(lineDelimiters), ["\n", "\r", "\r\n"]);
            valueDelimiters ??= new NotifyingList<string>(this, nameof(valueDelimiters), [","]);
        }

        private CsvLoader CreateLoader()
        {
            // Each loader gets arrays copied from the delimiter lists, so later edits to the lists
            // do not reach a loader already handed out.
            return new CsvLoader(FileName, Encoding)
            {
                StartQuote = startQuote,
                EndQuote = endQuote,
                QuoteEscape = quoteEscape,
                LineDelimiters = lineDelimiters.ToArray(),
                ValueDelimiters = valueDelimiters.ToArray()
            };
        }

        public override List<DataSourceItem> GetItems(int skip = 0, int take = 10)
        {
            // skip and take page through the records; with the defaults, the first ten records are
            // returned.
            return LoadItems(CreateLoader(), skip, take);
        }

        public override List<string> GetColumns()
        {
            return GetFileColumns(CreateLoader());
        }

        protected override void SaveInternal(XmlTextWriter xw)
        {
            // The quote attributes go before the base content because attributes must be written
            // before any child element.
            xw.WriteAttributeString("start-quote", startQuote);
            xw.WriteAttributeString("end-quote", endQuote);
            xw.WriteAttributeString("quote-escape", quoteEscape);
            base.SaveInternal(xw);
            // The delimiter lists are written after the base content, and LoadConcrete reads them
            // last as well.
            WriteDelimiters(xw, "line-delimiters", lineDelimiters);
            WriteDelimiters(xw, "value-delimiters", valueDelimiters);
        }

        public override void LoadConcrete(XElement elem)
        {
            base.LoadConcrete(elem);
            // ?? keeps the field's current value, such as the default double quote, when GetValue
            // returns null for the attribute.
            startQuote = XmlUtils.GetValue(elem.Attribute("start-quote")!) ?? startQuote;
            endQuote = XmlUtils.GetValue(elem.Attribute("end-quote")!) ?? endQuote;
            quoteEscape = XmlUtils.GetValue(elem.Attribute("quote-escape")!) ?? quoteEscape;
            ReadDelimiters(elem, "line-delimiters", lineDelimiters);
            ReadDelimiters(elem, "value-delimiters", valueDelimiters);
        }
    }
}
