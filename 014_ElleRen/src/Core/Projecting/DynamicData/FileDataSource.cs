/*
 * Extends DataSource with the settings shared by sources read from a file: path, encoding, how
 * many leading lines are headers, which columns supply each record's key and name, and the
 * captured column names. Subclasses build an IFileLoader for their format and pass it to
 * GetFileColumns, which derives column names from the header lines. They also pass it to
 * LoadItems, which turns data rows into DataSourceItem records after skipping those header lines.
 * SaveInternal and LoadConcrete store these settings as attributes plus a "column-names" child.
 * The delimiter helpers let subclasses store separator strings in a form that survives XML.
 */
using GarreTix.Common.IO;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ElleRen.Core.Projecting.DynamicData
{
    [Serializable]
    public abstract class FileDataSource : DataSource
    {
        private string fileName;
        private Encoding? encoding;
        private int headerLines;
        private int keyColumnIndex;
        private string keyColumn;
        /// <summary>
        /// New instances use column 1 for names and column 0 for keys; LoadConcrete replaces both
        /// with the parsed stored values.
        /// </summary>
        private int nameColumnIndex = 1;
        private string nameColumn;
        /// <summary>
        /// Created in InitializeLists, which the base constructor calls, so it exists before any
        /// constructor body in this class runs.
        /// </summary>
        private NotifyingList<string> columnNames;

        [Comparable]
        public string FileName
        {
            get { return fileName; }
            set
            {
                if (fileName != value)
                {
                    if (!IsLocked())
                    {
                        fileName = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public Encoding? Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                if (encoding != value)
                {
                    if (!IsLocked())
                    {
                        encoding = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public int HeaderLines
        {
            get { return headerLines; }
            set
            {
                if (headerLines != value)
                {
                    if (!IsLocked())
                    {
                        headerLines = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public int KeyColumnIndex
        {
            get { return keyColumnIndex; }
            set
            {
                if (keyColumnIndex != value)
                {
                    if (!IsLocked())
                    {
                        keyColumnIndex = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public string KeyColumn
        {
            get { return keyColumn; }
            set
            {
                if (keyColumn != value)
                {
                    if (!IsLocked())
                    {
                        keyColumn = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public int NameColumnIndex
        {
            get { return nameColumnIndex; }
            set
            {
                if (nameColumnIndex != value)
                {
                    if (!IsLocked())
                    {
                        nameColumnIndex = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public string NameColumn
        {
            get { return nameColumn; }
            set
            {
                if (nameColumn != value)
                {
                    if (!IsLocked())
                    {
                        nameColumn = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        /// <summary>
        /// The private setter passes the new list to Set on the existing list rather than replacing
        /// the field, so the list object created in InitializeLists stays the one in use.
        /// </summary>
        [Comparable]
        public NotifyingList<string> ColumnNames
        {
            get => columnNames;
            private set
            {
                if (columnNames != value)
                {
                    if (!IsLocked())
                    {
                        columnNames.Set(value, false);
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        public FileDataSource(Project project) : base(project)
        {

        }

        /// <summary>
        /// The null check guards a method that runs from the base constructor; a subclass override
        /// calls this first and then creates its own lists.
        /// </summary>
        protected override void InitializeLists()
        {
            base.InitializeLists();

            if (columnNames == null)
            {
                columnNames = new NotifyingList<string>(this, nameof(columnNames));
            }
        }

        /// <summary>
        /// Returns names for the columns the loader reports: generated names when there are no
        /// header lines, otherwise names read from the header rows.
        /// </summary>
        protected virtual List<string> GetFileColumns(IFileLoader loader)
        {
            try
            {
                // Without header lines, names come from the width of the first row: a three-cell
                // row gives Data1, Data2 and Data3, and an empty file gives no names.
                if (this.HeaderLines == 0)
                {
                    List<string> names = new List<string>();
                    List<string>? firstRow = loader.Load(0, 1).FirstOrDefault();
                    if (firstRow != null)
                    {
                        for (int i = 1; i <= firstRow.Count; i++)
                        {
                            names.Add("Data" + i.ToString());
                        }
                    }
                    return names;
                }
                else
                {
                    var rows = loader.Load(0, this.HeaderLines);
                    List<string> names = new List<string>();
                    foreach (var row in rows)
                    {
                        // The first non-empty header row supplies the names; an empty first row
                        // leaves the list empty, so the next row takes its place.
                        if (names.Count == 0)
                        {
                            names.AddRange(row);
                        }
                        else
                        {
                            // Later header rows stack onto the same column with
                            // Environment.NewLine between, and cells past the current width add
                            // new columns: rows [A, B] then [x, y, z] give "A" newline "x", "B"
                            // newline "y", and "z".
                            for (int i = 0; i < row.Count; i++)
                            {
                                var name = row[i];
                                if (names.Count <= i)
                                {
                                    names.Add(name);
                                }
                                else
                                {
                                    names[i] = names[i] + Environment.NewLine + name;
                                }
                            }
                        }
                    }
                    return names;
                }
            } catch
            {
                return new List<string>();
            }
        }

        protected override void SaveInternal(XmlTextWriter xw)
        {
            xw.WriteAttributeString("file-name", this.fileName);
            // The encoding is stored by its web name and only when one is set, so an unset
            // encoding stays unset on reload.
            if (Encoding != null)
            {
                xw.WriteAttributeString("encoding", Encoding.WebName);
            }
            xw.WriteAttributeString("header-lines", this.headerLines.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("key-column-index", this.keyColumnIndex.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("key-column", this.keyColumn);
            xw.WriteAttributeString("name-column-index", this.nameColumnIndex.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("name-column", this.nameColumn);

            // The child element comes after all attributes, because no attribute can be written
            // once element content has started.
            xw.WriteStartElement("column-names");
            foreach (var colName in ColumnNames)
            {
                xw.WriteElementString("c", colName);
            }
            xw.WriteEndElement();
        }

        public override void LoadConcrete(XElement elem)
        {
            fileName = XmlUtils.GetValue(elem.Attribute("file-name")!);

            // An encoding name that Encoding.GetEncoding cannot resolve throws; the exception is
            // caught here, so the source keeps its previous encoding and loading continues.
            string? encName = XmlUtils.GetValue(elem.Attribute("encoding")!);
            if (encName != null)
            {
                try
                {
                    // Unlike the other fields, the encoding goes through its property setter, so
                    // it is subject to the lock check and raises a change notification.
                    this.Encoding = Encoding.GetEncoding(encName);
                }
                catch
                {
                }
            }

            this.headerLines = Parsers.ParseInt(XmlUtils.GetValue(elem.Attribute("header-lines")!), 0);
            this.keyColumnIndex = Parsers.ParseInt(XmlUtils.GetValue(elem.Attribute("key-column-index")!), 0);
            this.keyColumn = XmlUtils.GetValue(elem.Attribute("key-column")!);
            this.nameColumnIndex = Parsers.ParseInt(XmlUtils.GetValue(elem.Attribute("name-column-index")!), 0);
            this.nameColumn = XmlUtils.GetValue(elem.Attribute("name-column")!);

            // Stored column names replace any names already present; without a column-names
            // element the list ends up empty.
            ColumnNames.Clear();

            var ce = elem.Element("column-names");
            if (ce != null)
            {
                foreach (var te in ce.Elements("c"))
                {
                    ColumnNames.Add(XmlUtils.GetValue(te));
                }
            }
        }

        /// <summary>The records of the loader's rows after the header lines, with their key and name columns.</summary>
        protected List<DataSourceItem> LoadItems(IFileLoader loader, int skip, int take)
        {
            var items = new List<DataSourceItem>();
            // Header lines are skipped before paging, so skip counts data rows only: with 2 header
            // lines, skip 10 and take 5, the loader reads rows 12 to 16.
            foreach (List<string> row in loader.Load(skip + HeaderLines, take))
            {
                var item = new DataSourceItem(row.ToArray());
                // Key and Name stay unset when their column index is negative or beyond this row's
                // cells, so short rows still produce items.
                if (KeyColumnIndex >= 0 && KeyColumnIndex < row.Count) item.Key = row[KeyColumnIndex];
                if (NameColumnIndex >= 0 && NameColumnIndex < row.Count) item.Name = row[NameColumnIndex];
                items.Add(item);
            }
            return items;
        }

        /// <summary>Writes the delimiters as "d" elements of an element of the given name.</summary>
        protected void WriteDelimiters(XmlTextWriter xw, string name, IEnumerable<string> delimiters)
        {
            xw.WriteStartElement(name);
            foreach (string delimiter in delimiters) WriteDelimiter(xw, delimiter);
            xw.WriteEndElement();
        }

        /// <summary>Reads the delimiters written by WriteDelimiters; where the file lists none, the list keeps its defaults.</summary>
        protected static void ReadDelimiters(XElement elem, string name, NotifyingList<string> delimiters)
        {
            // Collects d elements under every child with the given name, so repeated wrapper
            // elements are merged in document order.
            List<XElement> items = elem.Elements(name).Elements("d").ToList();
            if (items.Count == 0) return;
            delimiters.Clear();
            foreach (XElement item in items) delimiters.Add(ReadDelimiter(item));
        }

        /// <summary>
        /// Reverses WriteDelimiter. An s attribute holds a short code for a line-break, tab or
        /// space string, whose plain element text XML parsing could alter, for example through
        /// line-ending normalization. An unknown code gives an empty string, and without s the
        /// element text is the delimiter.
        /// </summary>
        protected static string ReadDelimiter(XElement element)
        {
            string? elem = XmlUtils.GetValue(element.Attribute("s")!);
            if (elem != null)
            {
                switch (elem)
                {
                    case "r":
                        return "\r";
                    case "n":
                        return "\n";
                    case "rn":
                        return "\r\n";
                    case "nr":
                        return "\n\r";
                    case "t":
                        return "\t";
                    case "s":
                        return " ";
                    default:
                        return "";
                }
            }

            return XmlUtils.GetValue(element)!;
        }

        /// <summary>
        /// Each special string gets its own code, so "\r\n" is stored as rn rather than split in
        /// two; every other delimiter is written as the text of a d element.
        /// </summary>
        protected void WriteDelimiter(XmlTextWriter xw, string valueDelimiter)
        {
            if (valueDelimiter == "\r")
            {
                xw.WriteStartElement("d");
                xw.WriteAttributeString("s", "r");
                xw.WriteEndElement();
            }
            else if (valueDelimiter == "\n")
            {
                xw.WriteStartElement("d");
                xw.WriteAttributeString("s", "n");
                xw.WriteEndElement();
            }
            else if (valueDelimiter == "\t")
            {
                xw.WriteStartElement("d");
                xw.WriteAttributeString("s", "t");
                xw.WriteEndElement();
            }
            else if (valueDelimiter == " ")
            {
                xw.WriteStartElement("d");
                xw.WriteAttributeString("s", "s");
                xw.WriteEndElement();
            }
            else if (valueDelimiter == "\r\n")
            {
                xw.WriteStartElement("d");
                xw.WriteAttributeString("s", "rn");
                xw.WriteEndElement();
            }
            else if (valueDelimiter == "\n\r")
            {
                xw.WriteStartElement("d");
                xw.WriteAttributeString("s", "nr");
                xw.WriteEndElement();
            }
            else
            {
                xw.WriteElementString("d", valueDelimiter);
            }
        }
    }
}
