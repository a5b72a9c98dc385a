/*
 * A file data source whose records are split by line delimiters and then cut into fixed-width
 * fields, one ColumnDefinition per field in order. GetItems and GetColumns both configure a
 * FixedLengthColumnFileLoader the same way, from the line delimiters, the column lengths and the
 * append-rest flag, then read records or header names through it. Columns is exposed read-only, so
 * column definitions change only through the Add, Insert, Remove, Clear and Set methods; adding
 * makes this source each definition's owner. SaveInternal and LoadConcrete extend the base XML
 * with the flag, the delimiters and the column list.
 */
using GarreTix.Common.IO;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ElleRen.Core.Projecting.DynamicData
{
    [Serializable]
    public class FixedColumnLengthFileDataSource : FileDataSource
    {
        /// <summary>
        /// Matches the type string that DataSource.Load checks to create this class.
        /// </summary>
        public const string Type = "fixed-columns";

        private NotifyingList<string> lineDelimiters;
        private bool appendRestToLastColumn;
        private NotifyingList<ColumnDefinition> columns;

        public override string DataSourceType => Type;
        public override string TypeName => "FixedLengthColumnsFile";

        [Comparable]
        public NotifyingList<string> LineDelimiters
        {
            get => lineDelimiters;
            private set
            {
                if (lineDelimiters != value)
                {
                    if (!IsLocked())
                    {
                        lineDelimiters.Set(value, false);
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public bool AppendRestToLastColumn
        {
            get { return appendRestToLastColumn; }
            set
            {
                if (appendRestToLastColumn != value)
                {
                    if (!IsLocked())
                    {
                        appendRestToLastColumn = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public IReadOnlyList<ColumnDefinition> Columns
        {
            get => columns.AsReadOnly();
            private set
            {
                if (columns != value)
                {
                    if (!IsLocked())
                    {
                        columns.Set(value, false);
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        public FixedColumnLengthFileDataSource(Project project) : base(project)
        {
        }

        protected override void InitializeLists()
        {
            base.InitializeLists();

            if (columns == null)
            {
                columns = new NotifyingList<ColumnDefinition>(this, nameof(columns));
            }

            if (lineDelimiters == null)
            {
                // The default line endings are \n, \r and \r\n; LoadConcrete replaces them only
                // when the stored element lists at least one delimiter.
                lineDelimiters = new NotifyingList<string>(this, nameof(lineDelimiters), ["\n", "\r", "\r\n"]);
            }
        }

        public override List<DataSourceItem> GetItems(int skip = 0, int take = 10)
        {
            FixedLengthColumnFileLoader loader = new FixedLengthColumnFileLoader(FileName, Encoding);
            loader.LineDelimiters = LineDelimiters.ToArray();
            // Column lengths follow the order of the column definitions, so the first definition
            // sets the width of the first field.
            loader.ColumnLengths.AddRange(columns.Select(x => x.Length));
            loader.AppendRestToLastColumn = AppendRestToLastColumn;
            // Header lines are skipped first, so skip and take count data records only: with 1
            // header line, skip 0 and take 10 read loader rows 1 to 10.
            var data = loader.Load(
                skip + this.HeaderLines,
                take);
            var l = new List<DataSourceItem>();
            foreach (var row in data)
            {
                var item = new DataSourceItem(row.ToArray());
                // Key and Name are taken only when the index is non-negative; a negative index
                // leaves them unset.
                if (KeyColumnIndex >= 0)
                {
                    item.Key = row[KeyColumnIndex];
                }
                if (NameColumnIndex >= 0)
                {
                    item.Name = row[NameColumnIndex];
                }
                l.Add(item);
            }
            return l;
        }

        public override List<string> GetColumns()
        {
            FixedLengthColumnFileLoader loader = new FixedLengthColumnFileLoader(FileName, Encoding);
            loader.LineDelimiters = LineDelimiters.ToArray();
            loader.ColumnLengths.AddRange(columns.Select(x => x.Length));
            loader.AppendRestToLastColumn = AppendRestToLastColumn;
            return GetFileColumns(loader);
        }

        protected override void SaveInternal(XmlTextWriter xw)
        {
            // append-rest is written before base.SaveInternal because the base ends by opening the
            // column-names child, after which no attribute can be added to this element.
            xw.WriteAttributeString("append-rest", XmlUtils.BooleanToString(this.appendRestToLastColumn));
            base.SaveInternal(xw);

            xw.WriteStartElement("line-delimiters");
            foreach (var valueDelimiter in lineDelimiters)
            {
                WriteDelimiter(xw, valueDelimiter);
            }
            xw.WriteEndElement();

            xw.WriteStartElement("columns");
            foreach (var column in columns)
            {
                column.Save(xw);
            }
            xw.WriteEndElement();
        }

        public override void LoadConcrete(XElement elem)
        {
            base.LoadConcrete(elem);

            appendRestToLastColumn = XmlUtils.GetBooleanValue(elem.Attribute("append-rest")!, false);
#pragma warning disable CA1307, CA1310 // Specify StringComparison for clarity
            var ldels = elem.Elements("line-delimiters");
            if (ldels != null)
            {
                // Line delimiters are replaced only when at least one d element is present;
                // otherwise the defaults from InitializeLists remain.
                var delimiterElems = ldels.Elements("d").ToList();
                if (delimiterElems.Count > 0)
                {
                    this.lineDelimiters.Clear();
                }
                foreach (var valueDelimiterElem in delimiterElems)
                {
                    this.lineDelimiters.Add(ReadDelimiter(valueDelimiterElem));
                }
            }

            var cols = elem.Elements("columns");
            if (cols != null)
            {
                // Each loaded definition goes through AddColumn, so it gets this source as owner
                // and is appended after any columns already in the list.
                foreach (var sce in cols.Elements("c"))
                {
                    AddColumn(ColumnDefinition.Load(sce));
                }
            }
        }

        /// <summary>
        /// Clears first, so the result holds exactly the given definitions, in their order.
        /// </summary>
        public void SetColumns(IEnumerable<ColumnDefinition> columnDefinitions)
        {
            ClearColumns();
            foreach (var columnDefinition in columnDefinitions)
            {
                AddColumn(columnDefinition);
            }
        }

        public void AddColumn(ColumnDefinition columnDefinition)
        {
            columnDefinition.Owner = this;
            columns.Add(columnDefinition);
        }

        public void InsertColumn(int index, ColumnDefinition columnDefinition)
        {
            columnDefinition.Owner = this;
            columns.Insert(index, columnDefinition);
        }

        public void RemoveColumn(ColumnDefinition columnDefinition)
        {
            columns.Remove(columnDefinition);
        }

        public void ClearColumns()
        {
            columns.Clear();
        }
    }
}
