/*
 * Holds a role-assignment grid: ordered row and column headers plus a dictionary of cells keyed by
 * CellPosition, each collection being a notifying list or dictionary bound to this matrix. Cells
 * are created lazily, so GetCell, SetCellRole and SetCellRoles add an empty MatrixCell the first
 * time a position is asked for. Save writes columns, rows and then cells, and FromXElement reads
 * them back in that order, mapping saved header ids to the new header objects so each cell can be
 * re-keyed. Concrete subclasses supply the type name and role table. Change notifications and lock
 * checks go through the owning Project and are skipped when no project is set.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public abstract class Matrix : IChangeNotifiable, ISynchronizable
    {
        /// <summary>
        /// Left out of binary serialization, so a deserialized matrix has no project until Project
        /// is set; until then ChangeNotifier is null and IsLocked returns false.
        /// </summary>
        [NonSerialized]
        private Project project;

        [UniqueIdField]
        private string uid;

        private NotifyingList<MatrixRowHeader> rowHeaders;
        private NotifyingList<MatrixColumnHeader> columnHeaders;
        /// <summary>
        /// Holds entries only for positions that were read or assigned; a position with no entry
        /// gets its cell from CreateCell on first access.
        /// </summary>
        private NotifyingDictionary<CellPosition, MatrixCell> cells;

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// Written as the type attribute by Save; FromXElement can rebuild a matrix only when this
        /// code is one listed in CreateMatrixByType.
        /// </summary>
        public abstract string MatrixTypeName { get; }

        /// <summary>
        /// Maps role codes to roles; GetRole and MatrixCell.ParseRoles resolve saved codes through
        /// this table.
        /// </summary>
        public abstract Dictionary<string, MatrixRole> Roles { get; }

        public ReadOnlyCollection<MatrixRowHeader> RowHeaders
        {
            get { return rowHeaders.AsReadOnly(); }
        }

        public ReadOnlyCollection<MatrixColumnHeader> ColumnHeaders
        {
            get { return columnHeaders.AsReadOnly(); }
        }

        public NotifyingDictionary<CellPosition, MatrixCell> Cells
        {
            get { return cells; }
        }

        public ObjectChangeNotifier ChangeNotifier
        {
            get { return project?.ChangeNotifier; }
        }

        /// <summary>
        /// Reads and writes the same uid field as Uid.
        /// </summary>
        public string ObjectUniqueID
        {
            get { return uid; }
            set { uid = value; }
        }
        
        /// <summary>
        /// Gives each new matrix an id of "mx-" followed by a fresh GUID in 32-digit form;
        /// FromXElement overwrites it with the saved id when one is present.
        /// </summary>
        public Matrix() 
        {
            uid = "mx-" + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);

            InitializeLists();
        }

        public Matrix(Project project)
            : this()
        {
            this.project = project;
        }

        /// <summary>
        /// Binds each collection to this matrix under its field name.
        /// </summary>
        private void InitializeLists()
        {
            rowHeaders = new NotifyingList<MatrixRowHeader>(this, nameof(rowHeaders));
            columnHeaders = new NotifyingList<MatrixColumnHeader>(this, nameof(columnHeaders));
            cells = new NotifyingDictionary<CellPosition, MatrixCell>(this, nameof(cells));
        }

        /// <summary>
        /// Indexes are positions in the current header order, and an index out of range throws from
        /// the list indexer. A missing cell is created and stored before it is returned, so reading
        /// a cell also adds a dictionary entry; null is returned only when cells is null.
        /// </summary>
        public MatrixCell GetCell(int column, int row)
        {
            if (cells == null) return null;
            
            CellPosition position = new CellPosition(columnHeaders[column], rowHeaders[row]);
            if (!cells.ContainsKey(position))
            {
                CreateCell(position);
            }
            return this.cells[position];
        }

        /// <summary>
        /// Same lazy creation, keyed by header objects; no check is made that the headers belong to
        /// this matrix.
        /// </summary>
        public MatrixCell GetCell(MatrixColumnHeader column, MatrixRowHeader row)
        {
            if (cells == null) return null;

            CellPosition position = new CellPosition(column, row);
            if (!cells.ContainsKey(position))
            {
                CreateCell(position);
            }
            return this.cells[position];
        }

        /// <summary>
        /// Callers check ContainsKey first, so each position gets at most one cell.
        /// </summary>
        private MatrixCell CreateCell(CellPosition key)
        {
            MatrixCell cell = new MatrixCell(this);
            cell.Owner = this;

            cells.Add(key, cell);

            return cell;
        }

        /// <summary>
        /// Replaces all roles of the cell at these indexes with role, or clears them when role is
        /// null (see MatrixCell.SetRole), creating the cell if needed.
        /// </summary>
        public void SetCellRole(int column, int row, MatrixRole role)
        {
            if (cells == null) return;
            
            CellPosition position = new CellPosition(columnHeaders[column], rowHeaders[row]);
            if (!cells.ContainsKey(position))
            {
                CreateCell(position);
            }
            cells[position].SetRole(role);
        }

        public MatrixRowHeader AddRow(string name)
        {
            MatrixRowHeader row = new MatrixRowHeader(this, name);
            AddRow(row);

            return row;
        }

        /// <summary>
        /// Rejects a header object that is already in the list, then claims it for this matrix and
        /// keeps its Uid unique among the rows, because Save and FromXElement locate cells by
        /// header Uid.
        /// </summary>
        public MatrixRowHeader AddRow(MatrixRowHeader row)
        {
            if (rowHeaders.Any(x => x == row ))
            {
                throw new InvalidOperationException("Row has been already added.");
            }

            row.Owner = this;

            // Draws a new "r_" id for as long as any existing row shares it; a single fresh GUID
            // normally ends the loop.
            while (rowHeaders.Any(x => x.Uid == row.Uid))
            {
                row.Uid = "r_" + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
            }

            rowHeaders.Add(row);

            return row;
        }

        public MatrixColumnHeader AddColumn(string name)
        {
            MatrixColumnHeader column = new MatrixColumnHeader(this, name);
            AddColumn(column);

            return column;
        }

        /// <summary>
        /// Same rules as AddRow, with "c_" as the prefix of regenerated ids.
        /// </summary>
        public MatrixColumnHeader AddColumn(MatrixColumnHeader column)
        {
            if (columnHeaders.Any(x => x == column ))
            {
                throw new InvalidOperationException("Column has been already added.");
            }

            column.Owner = this;

            while (columnHeaders.Any(x => x.Uid == column.Uid))
            {
                column.Uid = "c_" + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
            }

            columnHeaders.Add(column);

            return column;
        }

        /// <summary>
        /// Writes a matrix element with id and type, then columns, rows and cells in that order;
        /// each cell records its position as its headers' Uids rather than as indexes.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("matrix");
            xw.WriteAttributeString("id", uid);
            xw.WriteAttributeString("type", MatrixTypeName);

            xw.WriteStartElement("columns");
            foreach (MatrixColumnHeader col in columnHeaders)
            {
                col.Save(xw);
            }
            xw.WriteEndElement();

            xw.WriteStartElement("rows");
            foreach (MatrixRowHeader row in rowHeaders)
            {
                row.Save(xw);
            }
            xw.WriteEndElement();

            xw.WriteStartElement("cells");

            foreach (KeyValuePair<CellPosition, MatrixCell> kvp in cells)
            {
                kvp.Value.Save(xw, kvp.Key);
            }

            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        /// <summary>
        /// Returns null when the element is missing or its type code is unknown. Headers are added
        /// through AddColumn and AddRow, so a duplicated saved id is replaced before mapping. A
        /// cell whose c or r id matches no loaded header is skipped.
        /// </summary>
        public static Matrix FromXElement(Project project, XElement xelem)
        {
            if (xelem == null)
                return null;

            Matrix result = CreateMatrixByType(project, XmlUtils.GetValue(xelem.Attribute("type")));

            if (result == null)
                return null;

            string id = XmlUtils.GetValue(xelem.Attribute("id"));
            if (!string.IsNullOrEmpty(id))
            {
                result.uid = id;
            }

            // Maps each saved header id to the header just created, so the c and r attributes of
            // each cell can be resolved.
            Dictionary<string, MatrixColumnHeader> colIdMap = new Dictionary<string, MatrixColumnHeader>();
            Dictionary<string, MatrixRowHeader> rowIdMap = new Dictionary<string, MatrixRowHeader>();

            var columns = xelem.Element("columns");
            if (columns != null)
            {
                foreach (XElement columnXElem in columns.Elements("column"))
                {
                    MatrixColumnHeader column = result.AddColumn(MatrixColumnHeader.FromXElement(columnXElem));
                    colIdMap.Add(column.Uid, column);
                }
            }

            var rows = xelem.Element("rows");
            if (rows != null)
            {
                foreach (XElement rowXElem in rows.Elements("row"))
                {
                    MatrixRowHeader row = result.AddRow(MatrixRowHeader.FromXElement(rowXElem));
                    rowIdMap.Add(row.Uid, row);
                }
            }

            var cells = xelem.Element("cells");
            if (cells != null)
            {
                foreach (XElement cellXElem in cells.Elements("cell"))
                {
                    string colId = XmlUtils.GetValue(cellXElem.Attribute("c"));
                    string rowId = XmlUtils.GetValue(cellXElem.Attribute("r"));

                    MatrixColumnHeader column = colIdMap.ContainsKey(colId) ? colIdMap[colId] : null;
                    MatrixRowHeader row = rowIdMap.ContainsKey(rowId) ? rowIdMap[rowId] : null;

                    if (column != null && row != null)
                    {
                        CellPosition position = new CellPosition(column, row);
                        // Cells are put straight into the dictionary rather than through
                        // CreateCell; MatrixCell.FromXElement resolves their role codes through
                        // result.Roles.
                        MatrixCell matrixCell = MatrixCell.FromXElement(result, cellXElem);
                        result.cells.Add(position, matrixCell);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a saved type code to a subclass; an unknown or null code gives null, which
        /// FromXElement returns.
        /// </summary>
        private static Matrix CreateMatrixByType(Project project, string type)
        {
            switch (type)
            {
                case "raci":
                    return new RaciMatrix(project);
                case "racio":
                    return new RacioMatrix(project);
                case "racivs":
                    return new RaciVsMatrix(project);
                case "rasci":
                    return new RasciMatrix(project);
                case "daci":
                    return new DaciMatrix(project);
                case "crud":
                    return new CrudMatrix(project);
                case "custom":
                    return new CustomMatrix(project);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null for an unknown code; a null code makes ContainsKey throw if Roles is a
        /// standard Dictionary.
        /// </summary>
        public MatrixRole GetRole(string roleCode)
        {
            if (Roles.ContainsKey(roleCode))
            {
                return Roles[roleCode];
            }
            return null;
        }

        /// <summary>
        /// Replaces the roles of the cell at these indexes with the given list, or clears them when
        /// the list is null, creating the cell if needed.
        /// </summary>
        public void SetCellRoles(int column, int row, List<MatrixRole> roles)
        {
            if (cells == null) return;
            
            CellPosition position = new CellPosition(columnHeaders[column], rowHeaders[row]);
            if (!cells.ContainsKey(position))
            {
                CreateCell(position);
            }
            cells[position].SetRoles(roles);
        }

        /// <summary>
        /// Removes only the first row whose Name equals name; cells keyed by that row are left in
        /// Cells.
        /// </summary>
        public bool RemoveRow(string name)
        {
            var row = rowHeaders.Where(x => x.Name == name).FirstOrDefault();
            if (row != null)
            {
                rowHeaders.Remove(row);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Finds the header with the == operator and removes it; returns false when it is not
        /// present.
        /// </summary>
        public bool RemoveRow(MatrixRowHeader row)
        {
            if (rowHeaders.Any(x => x == row))
            {
                rowHeaders.Remove(row);
                return true;
            }
            return false;
        }
        public bool RemoveColumn(string name)
        {
            var column = columnHeaders.Where(x => x.Name == name).FirstOrDefault();
            if (column != null)
            {
                columnHeaders.Remove(column);
                return true;
            }
            return false;
        }
        public bool RemoveColumn(MatrixColumnHeader column)
        {
            if (columnHeaders.Any(x => x == column))
            {
                columnHeaders.Remove(column);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns -1 when the header is not in the list.
        /// </summary>
        public int GetColumnIndex(MatrixColumnHeader column)
        {
            return columnHeaders.IndexOf(column);
        }

        public int GetRowIndex(MatrixRowHeader row)
        {
            return rowHeaders.IndexOf(row);
        }

        /// <summary>
        /// Same duplicate and Uid checks as AddRow, but the header goes in at index, and its Owner
        /// is left as it is.
        /// </summary>
        public MatrixRowHeader InsertRow(int index, MatrixRowHeader row)
        {
            if (rowHeaders.Any(x => x == row))
            {
                throw new InvalidOperationException("Row has been already added.");
            }

            while (rowHeaders.Any(x => x.Uid == row.Uid))
            {
                row.Uid = "r_" + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
            }

            rowHeaders.Insert(index, row);

            return row;
        }

        /// <summary>
        /// Same checks as AddColumn, inserting at index and leaving the header's Owner unchanged.
        /// </summary>
        public MatrixColumnHeader InsertColumn(int index, MatrixColumnHeader column)
        {
            if (columnHeaders.Any(x => x == column))
            {
                throw new InvalidOperationException("Column has been already added.");
            }

            while (columnHeaders.Any(x => x.Uid == column.Uid))
            {
                column.Uid = "c_" + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
            }

            columnHeaders.Insert(index, column);

            return column;
        }

        /// <summary>
        /// newIndex is the slot counted before removal, so a column moving right goes in at
        /// newIndex - 1 because removing it shifts later columns left. For A,B,C,D, moving A from 0
        /// to 3 gives B,C,D and then B,C,A,D; moving D from 3 to 1 gives A,D,B,C.
        /// </summary>
        public void MoveColumn(MatrixColumnHeader column, int newIndex)
        {
            int oldIndex = columnHeaders.IndexOf(column);

            // The equality test runs before the membership test, so an absent column with newIndex
            // -1 returns without throwing.
            if (oldIndex == newIndex) return;

            if (oldIndex < 0)
            {
                throw new ArgumentException("Column is not part of this matrix.");
            }

            columnHeaders.Remove(column);

            if (oldIndex < newIndex)
            {
                columnHeaders.Insert(newIndex - 1, column);
            }
            else
            {
                columnHeaders.Insert(newIndex, column);
            }
        }

        /// <summary>
        /// Same index rules as MoveColumn, applied to rows.
        /// </summary>
        public void MoveRow(MatrixRowHeader row, int newIndex)
        {
            int oldIndex = rowHeaders.IndexOf(row);

            if (oldIndex == newIndex) return;

            if (oldIndex < 0)
            {
                throw new ArgumentException("Row is not part of this matrix.");
            }

            rowHeaders.Remove(row);

            if (oldIndex < newIndex)
            {
                rowHeaders.Insert(newIndex - 1, row);
            }
            else
            {
                rowHeaders.Insert(newIndex, row);
            }
        }


        /// <summary>
        /// Puts the given headers in as they are, without the duplicate, Uid or Owner handling of
        /// AddColumn, and leaves cells untouched.
        /// </summary>
        public void ReplaceColumnHeaders(List<MatrixColumnHeader> columns)
        {
            columnHeaders.Set(columns, false);
        }

        public void ReplaceRowHeaders(List<MatrixRowHeader> rows)
        {
            rowHeaders.Set(rows, false);
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name; nothing is sent when
        /// there is no project or notifier.
        /// </summary>
        public void OnPropertyChanged(object newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        /// <summary>
        /// Asks the project's lock manager about this matrix's Uid; with no project or no lock
        /// manager the matrix counts as unlocked.
        /// </summary>
        public bool IsLocked()
        {
            if (project?.LockManager == null) return false;

            return project.LockManager.IsObjectLocked(Uid);
        }
    }
}
