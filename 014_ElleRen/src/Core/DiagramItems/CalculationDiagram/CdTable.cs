/*
 * Holds a calculation-diagram table as four keyed collections: columns and rows by zero-based
 * index, cells by column/row key, and named ranges by name. SaveDetail writes them under a table
 * element in sorted order, and SetDetailsFromXElement reads the same layout back, setting Owner on
 * each loaded column, row and cell. OnCellDataChanged hands recalculation to a CalculationEngine,
 * and SetField calls RecalculateRelated; both then invalidate the layout of every instance.
 * InitializeLists creates the collections and the engine, so it must run before loading, editing
 * or recalculating. Static helpers turn zero-based column indexes into spreadsheet-style letters
 * and parse references such as AB12 back into indexes.
 */
using GarreTix.Common.Extensions;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram;

[Serializable]
public class CdTable : CdCalculationObject<ConcreteCdTable>
{
    #region Fields

    /// <summary>
    /// Created in InitializeLists and bound to this table; used by OnCellDataChanged and
    /// Recalculate.
    /// </summary>
    private CalculationEngine   _calculationEngine;
    /// <summary>
    /// When true, OnCellDataChanged returns before recalculating or invalidating layout.
    /// </summary>
    private bool                _deferRecalculation;

    /// <summary>
    /// Keyed by zero-based column index; keys may be sparse, since columns are stored only where
    /// added, loaded or created on demand.
    /// </summary>
    private NotifyingDictionary<int, CdTableColumn>       columns;
    private NotifyingDictionary<int, CdTableRow>          rows;
    /// <summary>
    /// Keyed by CdTableKey (column index, row index); a cell can be stored without a matching
    /// column or row entry only if added directly through CreateCell or AddCell.
    /// </summary>
    private NotifyingDictionary<CdTableKey, CdTableCell>  cells;
    private NotifyingDictionary<string, CdCellRange>      namedRanges;

    #endregion

    #region Properties

    public override string TypeName
    {
        get { return "cd-table"; }
    }

    public IDictionary<int, CdTableColumn> Columns => columns;

    public IDictionary<int, CdTableRow> Rows => rows;

    public IDictionary<CdTableKey, CdTableCell> Cells => cells;

    public IDictionary<string, CdCellRange> NamedRanges => namedRanges;

    #endregion

    #region Constructors

    protected CdTable() { }

    public CdTable(Project project, string name) : base(project, name) { }

    public CdTable(Project project, string name, string id)
        : base(project, name, id) { }

    #endregion

    #region Initialization

    /// <summary>
    /// The null checks let repeated calls keep existing contents, but the engine is rebuilt on
    /// every call.
    /// </summary>
    public override void InitializeLists()
    {
        base.InitializeLists();
        if (columns == null)
        {
            columns = new NotifyingDictionary<int, CdTableColumn>(this, "columns");
        }
        if (rows == null)
        {
            rows = new NotifyingDictionary<int, CdTableRow>(this, "rows");
        }
        if (cells == null)
        {
            cells = new NotifyingDictionary<CdTableKey, CdTableCell>(this, "cells");
        }
        if (namedRanges == null)
        {
            namedRanges = new NotifyingDictionary<string, CdCellRange>(this, "namedRanges");
        }
        _calculationEngine = new CalculationEngine(this);
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Recalculates the changed cell and the cells depending on it, then redraws; oldData and
    /// newData are not used here.
    /// </summary>
    internal void OnCellDataChanged(CdTableCell cell, string oldData, string newData)
    {
        if (_deferRecalculation)
        {
            return;
        }
        _calculationEngine.RecalculateCellAndDependents(cell);
        InvalidateLayoutOfAllInstances();
    }

    public override ConcreteCdTable CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteCdTable(this, bounds);
    }

    /// <summary>
    /// Writes each section only when it has entries; the loader treats a missing section as empty.
    /// Sorting keys makes the output order stable regardless of insertion order.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("table");
        if (columns.Any())
        {
            xw.WriteStartElement("columns");
            foreach (var kvp in columns.OrderBy(k => k.Key))
            {
                xw.WriteStartElement("column");
                xw.WriteAttributeString("index", kvp.Key.ToString(CultureInfo.InvariantCulture));
                kvp.Value.SaveAttributes(xw);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }
        if (rows.Any())
        {
            xw.WriteStartElement("rows");
            foreach (var kvp in rows.OrderBy(k => k.Key))
            {
                xw.WriteStartElement("row");
                xw.WriteAttributeString("index", kvp.Key.ToString(CultureInfo.InvariantCulture));
                kvp.Value.SaveAttributes(xw);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }
        if (cells.Any())
        {
            xw.WriteStartElement("cells");
            // Cells are written row by row, left to right within a row, e.g. B1 before A2.
            foreach (var cp in cells.OrderBy(cp=>cp.Key.RowIndex).ThenBy(cp=>cp.Key.ColumnIndex))
            {
                cp.Value.Save(xw);
            }
            xw.WriteEndElement();
        }
        if (namedRanges.Any())
        {
            xw.WriteStartElement("ranges");
            foreach (var kvp in namedRanges)
            {
                kvp.Value.Save(xw);
            }
            xw.WriteEndElement();
        }
        xw.WriteEndElement();
    }

    /// <summary>
    /// Reads the layout SaveDetail writes and adds entries to the current collections without
    /// clearing them first.
    /// </summary>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var tableElem = elem.Element("table");
        if (tableElem == null) return;

        // Columns
        var colsElem = tableElem.Element("columns");
        if (colsElem != null)
        {
            foreach (var colElem in colsElem.Elements("column"))
            {
                // A missing or unparsable index yields -1, and such a column is skipped.
                int index = XmlUtils.GetValue(colElem.Attribute("index")).ParseIntInvariant(-1);
                if (index != -1)
                {
                    var col = CdTableColumn.GetFromXElement(colElem);
                    col.Owner = this;
                    if (string.IsNullOrEmpty(col.Name))
                    {
                        // Unnamed columns get the letter name for their index, e.g. index 2
                        // becomes C.
                        col.Name = GetDefaultColumnName(index);
                    }
                    columns.Add(index, col);
                }
            }
        }

        // Rows
        var rowsElem = tableElem.Element("rows");
        if (rowsElem != null)
        {
            foreach (var rowElem in rowsElem.Elements("row"))
            {
                int index = XmlUtils.GetValue(rowElem.Attribute("index")).ParseIntInvariant(-1);
                if (index != -1)
                {
                    var row = CdTableRow.GetFromXElement(rowElem);
                    row.Owner = this;
                    if (string.IsNullOrEmpty(row.Name))
                    {
                        // Unnamed rows get their one-based number, e.g. index 0 becomes 1.
                        row.Name = (index + 1).ToString();
                    }
                    rows.Add(index, row);
                }
            }
        }

        // Cells
        var cellsElem = tableElem.Element("cells");
        if (cellsElem != null)
        {
            foreach (var cellElem in cellsElem.Elements("cell"))
            {
                var key = CdTableKey.GetFromXElement(cellElem);
                // A cell is skipped when either coordinate of its key is -1.
                if (key.ColumnIndex != -1 && key.RowIndex != -1)
                {
                    var cell = CdTableCell.GetFromXElement(cellElem, key);
                    cell.Owner = this;
                    cells.Add(key, cell);
                }
            }
        }

        // Named ranges
        var rangesElem = tableElem.Element("ranges");
        if (rangesElem != null)
        {
            foreach (var rangeElem in rangesElem.Elements("range"))
            {
                var range = CdCellRange.GetFromXElement(rangeElem);
                namedRanges.Add(range.Name, range);
            }
        }
    }

    #endregion

    #region Cell Access

    internal CdTableCell GetCellOrNull(int columnIndex, int rowIndex)
    {
        var key = new CdTableKey(columnIndex, rowIndex);
        CdTableCell cell;
        return cells.TryGetValue(key, out cell) ? cell : null;
    }

    /// <summary>
    /// Looks up the indexes under which the given column and row objects are stored, matching by
    /// reference.
    /// </summary>
    internal CdTableCell GetCellOrNull(CdTableColumn column, CdTableRow row)
    {
        if (column == null || row == null) return null;
        // FirstOrDefault returns a default pair with key 0 when nothing matches, so these indexes
        // alone cannot tell a missing item from index 0.
        int columnIndex = columns.FirstOrDefault(kvp => kvp.Value == column).Key;
        int rowIndex = rows.FirstOrDefault(kvp => kvp.Value == row).Key;
        // Only return if both exist in the respective registries
        bool colExists = columns.Any(x => x.Value == column);
        bool rowExists = rows.Any(x => x.Value == row);
        if (!colExists || !rowExists) return null;
        return GetCellOrNull(columnIndex, rowIndex);
    }

    #endregion

    #region Field Navigation

    /// <summary>
    /// Handles cells, column headers and row headers; any other field goes to the base class.
    /// </summary>
    public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
    {
        dependantChangeMemento = null;
        if (field.FieldObject is CdTableCell cell)
        {
            // Stores the raw text as both Data and ComputedValue; a leading equals sign marks it
            // as a formula.
            cell.Data = newValue;
            cell.ComputedValue = newValue;
            cell.IsFormula = newValue.StartsWith("=");
            // A cell not yet stored is registered here, creating its row and column first so the
            // table has headers for it.
            if (!cells.ContainsKey(cell.Key))
            {
                GetOrCreateRow(cell.Key.RowIndex);
                GetOrCreateColumn(cell.Key.ColumnIndex);
                cell.Owner = this;
                cells.Add(cell.Key, cell);
            }
            RecalculateRelated();
            InvalidateLayoutOfAllInstances();
            return true;
        }
        if (field.FieldObject is CdTableColumn col)
        {
            col.Name = newValue;
            InvalidateLayoutOfAllInstances();
            return true;
        }
        if (field.FieldObject is CdTableRow row)
        {
            row.Name = newValue;
            InvalidateLayoutOfAllInstances();
            return true;
        }
        return base.SetField(field, newValue, out dependantChangeMemento);
    }

    #endregion

    #region Column/Row Management

    /// <summary>
    /// Assigning through the indexer replaces any column already stored at that index; other
    /// columns are not shifted.
    /// </summary>
    public void AddColumn(int index, CdTableColumn column)
    {
        MarkAsChanged();
        column.Owner = this;
        columns[index] = column;
        InvalidateLayoutOfAllInstances();
    }

    public void AddRow(int index, CdTableRow row)
    {
        MarkAsChanged();
        row.Owner = this;
        rows[index] = row;
        InvalidateLayoutOfAllInstances();
    }

    /// <summary>
    /// Does nothing when no column has this index. Otherwise it detaches the column, removes every
    /// cell in it, and leaves the indexes of other columns unchanged.
    /// </summary>
    public void RemoveColumn(int index)
    {
        if (columns.ContainsKey(index))
        {
            MarkAsChanged();
            columns[index].Owner = null;
            columns.Remove(index);
            // Keys are copied with ToList so the dictionary is not changed while its key
            // collection is being enumerated.
            foreach (var cellKey in cells.Keys.Where(k => k.ColumnIndex == index).ToList())
            {
                cells.Remove(cellKey);
            }
            InvalidateLayoutOfAllInstances();
        }
    }

    /// <summary>
    /// Same as RemoveColumn, applied to rows: only cells with this row index are removed.
    /// </summary>
    public void RemoveRow(int index)
    {
        if (rows.ContainsKey(index))
        {
            MarkAsChanged();
            rows[index].Owner = null;
            rows.Remove(index);
            foreach (var cellKey in cells.Keys.Where(k => k.RowIndex == index).ToList())
            {
                cells.Remove(cellKey);
            }
            InvalidateLayoutOfAllInstances();
        }
    }

    public void ClearRows()
    {
        MarkAsChanged();
        rows.Clear();
        ClearCellsRelatedToDimension("row");
        InvalidateLayoutOfAllInstances();
    }

    public void ClearColumns()
    {
        MarkAsChanged();
        columns.Clear();
        ClearCellsRelatedToDimension("column");
        InvalidateLayoutOfAllInstances();
    }

    public void ClearCells()
    {
        MarkAsChanged();
        cells.Clear();
        InvalidateLayoutOfAllInstances();
    }

    private void ClearCellsRelatedToDimension(string dimension)
    {
        cells.Clear();
    }

    /// <summary>
    /// Gets the highest row index that exists in the table's row dictionary.
    /// </summary>
    /// <returns>The maximum row index, or -1 if no rows exist.</returns>
    public int GetMaxRowIndex()
    {
        // Max throws on an empty sequence, so the empty case is handled first.
        if (!Rows.Keys.Any()) return -1;
        return Rows.Keys.Max();
    }

    /// <summary>
    /// Gets the highest column index that exists in the table's column dictionary.
    /// </summary>
    /// <returns>The maximum column index, or -1 if no columns exist.</returns>
    public int GetMaxColumnIndex()
    {
        if (!Columns.Keys.Any()) return -1;
        return Columns.Keys.Max();
    }

    /// <summary>
    /// Gets the column at the specified index, creating it if it doesn't exist.
    /// </summary>
    public CdTableColumn GetOrCreateColumn(int index)
    {
        // Creates a column named by GetDefaultColumnName and registers it through AddColumn, which
        // marks the table as changed.
        if (Columns.TryGetValue(index, out var col))
            return col;

        var newCol = new CdTableColumn { Name = GetDefaultColumnName(index) };
        AddColumn(index, newCol);
        return newCol;
    }

    /// <summary>
    /// Gets the row at the specified index, creating it if it doesn't exist.
    /// </summary>
    public CdTableRow GetOrCreateRow(int index)
    {
        if (Rows.TryGetValue(index, out var row))
            return row;

        // New rows are named by their one-based number, e.g. index 4 becomes 5.
        var newRow = new CdTableRow { Name = (index + 1).ToString() };
        AddRow(index, newRow);
        return newRow;
    }

    public bool BindToEntities(Project project)
    {
        return true;
    }

    #endregion

    #region Static Helpers

    /// <summary>
    /// Converts a zero-based index to a letter name in bijective base 26, where 65 is the character
    /// code of A. Trace for 27: dividend 28, remainder 1 gives B, dividend becomes 1, remainder 0
    /// gives A, result AB. Index 25 gives Z, and negative indexes give an empty string.
    /// </summary>
    public static string GetDefaultColumnName(int columnIndex)
    {
        if (columnIndex < 0) return string.Empty;
        var name = string.Empty;
        var dividend = columnIndex + 1;
        while (dividend > 0)
        {
            var modulo = (dividend - 1) % 26;
            name = System.Convert.ToChar(65 + modulo) + name;
            dividend = (dividend - modulo) / 26;
        }
        return name;
    }

    /// <summary>
    /// Outputs zero-based indexes. AB12 gives column 27 and row 11. A bare column such as AB is
    /// accepted only when allowColumnRef is true, and rowIndex then stays -1. Input is trimmed and
    /// upper-cased first, so ab12 also parses.
    /// </summary>
    public static bool TryParseCellReference(string cellRef, out int columnIndex, out int rowIndex, bool allowColumnRef = false)
    {
        columnIndex = -1;
        rowIndex = -1;
        if (string.IsNullOrWhiteSpace(cellRef)) return false;
        var colRefMatch = Regex.Match(cellRef.Trim().ToUpper(), @"^([A-Z]+)$");
        if (allowColumnRef && colRefMatch.Success)
        {
            var letters = colRefMatch.Groups[1].Value;
            columnIndex = 0;
            for (int i = 0; i < letters.Length; i++)
            {
                // Letters are read as base-26 digits with A=1, e.g. AB: 1, then 1*26+2=28, then
                // minus one gives 27.
                columnIndex = columnIndex * 26 + (letters[i] - 'A' + 1);
            }
            columnIndex = columnIndex - 1;
            return true;
        }
        // Row digits must start with 1 to 9, so A0 and A01 do not match.
        var match = Regex.Match(cellRef.Trim().ToUpper(), @"^([A-Z]+)([1-9]\d*)$");
        if (match.Success)
        {
            var letters = match.Groups[1].Value;
            var numbers = match.Groups[2].Value;
            columnIndex = 0;
            for (int i = 0; i < letters.Length; i++)
            {
                columnIndex = columnIndex * 26 + (letters[i] - 'A' + 1);
            }
            columnIndex = columnIndex - 1;
            // Fails when the row number is too large for an int; columnIndex has already been set
            // by then.
            if (!int.TryParse(numbers, out int row)) return false;
            rowIndex = row - 1;
            return true;
        }
        return false;
    }

    #endregion

    #region Calculation

    public void Recalculate()
    {
        _calculationEngine.RecalculateAll();
    }

    /// <summary>
    /// Ensures the column and row exist, but may still return null, because no cell is created for
    /// the key.
    /// </summary>
    public CdTableCell GetCell(CdTableKey key)
    {
        GetOrCreateColumn(key.ColumnIndex);
        GetOrCreateRow(key.RowIndex);
        return GetCellOrNull(key.ColumnIndex, key.RowIndex);
    }

    public CdTableCell CreateCell(CdTableKey key)
    {
        var cell = new CdTableCell(key);
        cell.Owner = this;
        Cells.Add(key, cell);
        return cell;
    }

    public void RemoveCell(CdTableCell cell)
    {
        cells.Remove(cell.Key);
    }

    public void RemoveCell(CdTableKey cellKey)
    {
        cells.Remove(cellKey);
    }

    /// <summary>
    /// Unlike CreateCell, assigns through the indexer, so a cell already stored under the same key
    /// is replaced.
    /// </summary>
    public void AddCell(CdTableCell cell)
    {
        cell.Owner = this;
        cells[cell.Key] = cell;
    }

    #endregion
}
