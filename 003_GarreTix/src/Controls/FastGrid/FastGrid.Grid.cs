/*
 * Draws and drives the grid control on top of an IGridData model. The data supplies cell values
 * and each row's and column's content position and size; this code turns them into scrolled screen
 * positions, paints them, and tracks a current cell plus a rectangular selection from an anchor
 * (selectionStart) to an end (selectionEnd). Mouse and keyboard handlers mostly go through
 * SetCurrentCell, which commits any open edit, moves the cell, grows or restarts the selection and
 * scrolls it into view. An edit runs BeginEditing, then either ConfirmEditing (read the editor,
 * CloseEditor, SetEditedValue) or CancelEditing, with the editing flag and edited row and column
 * carrying state between them. Dragging the fill handle sets filling and fillTarget, and mouse-up
 * hands them to FillRange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Controls.MultiValueComboBoxControl;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Tables;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.ThemedControls;

namespace GarreTix.Controls.FastGrid;

/// <summary>
/// The grid's state, drawing, editing, selection and fill handle, written from FastGrid.cs and the
/// program's grid users. Coordinates: data rows and columns hold content positions (Y, X); fixed
/// rows and columns stay in place, the others move by the scroll bars' values.
/// </summary>
public partial class FastGrid
{
    private const int WM_MOUSEACTIVATE = 0x0021;
    /// <summary>
    /// Side of the square fill handle before scaling; GetFillHandleBounds multiplies it by
    /// scaleFactor, so at 1.5 it is drawn 9 pixels wide.
    /// </summary>
    private const int fillHandleSize = 6;

    private IContainer components;
    private ThemedHScrollBar horizontalScrollBar;
    private ThemedVScrollBar verticalScrollBar;
    private ThemedTextBox textBox;
    private ThemedComboBox comboBox;
    private MultiValueComboBox multiComboBox;
    private DateTimePicker dateTimePicker;
    private MultiCheckEditor multiCheckEditor;
    private Timer autoscrollTimer;
    private Timer renamingTimer;
    private ColorComboBox colorComboBox;

    /// <summary>
    /// The Data setter puts a new InfiniteGridData in place of null, so code here reads data
    /// without null checks.
    /// </summary>
    private IGridData data = new InfiniteGridData();
    private Pen cellSelectionPen = new Pen(Color.DodgerBlue, 2);
    private SolidBrush textBrush = new SolidBrush(SystemColors.WindowText);
    private Font headerFont;
    private float scaleFactor = 1f;
    private float graphicsDpi = 96f;
    private int autoScrollAreaSize = 20;

    /// <summary>
    /// -1 means no current cell; CurrentRow, CurrentCell, AdjustView and the focus frame in
    /// painting all test for it.
    /// </summary>
    private int currentRowIndex = -1;
    private int currentColumnIndex = -1;
    /// <summary>
    /// Row and column indices of the selection's corners: the start is the anchor that
    /// shift-extension keeps, the end follows the current cell; a negative start makes
    /// SelectedRange null.
    /// </summary>
    private int selectionStartRow = -1, selectionStartColumn = -1, selectionEndRow = -1, selectionEndColumn = -1;
    private int hoverRowIndex = -1, hoverColumnIndex = -1;
    /// <summary>
    /// Cell remembered when a second single click lands on the current cell under
    /// OnDelayedSingleClick, while renamingTimer runs; a double click stops that timer.
    /// </summary>
    private int renamingRow = -1, renamingColumn = -1;
    /// <summary>
    /// Cell the open editor belongs to; SetEditedValue writes here, whatever the current cell is by
    /// then.
    /// </summary>
    private int editedRowIndex = -1, editedColumnIndex = -1;
    /// <summary>
    /// True from BeginEditing until CloseEditor; GetActiveEditor returns null while it is false,
    /// and the grid's own KeyDown handling is skipped while it is true.
    /// </summary>
    private bool editing;
    /// <summary>
    /// While set, ConfirmEditing does nothing and returns false, so the editor stays open.
    /// </summary>
    private bool suppressedEditorClose;
    private bool allowMultiSelect;
    /// <summary>
    /// BeginUpdate clears it and EndUpdate sets it again.
    /// </summary>
    private bool redrawAfterChange = true;
    /// <summary>
    /// Set by a left press on a data cell; while set, dragging moves the selection's end, and
    /// mouse-up raises SelectionChanged once.
    /// </summary>
    private bool selecting;
    /// <summary>
    /// Set by a left press on the fill handle; mouse moves then recompute fillTarget and mouse-up
    /// passes it to FillRange.
    /// </summary>
    private bool filling;
    private CellRange fillTarget;
    /// <summary>
    /// Editor control supplied by an EditorShowing handler; it sits in Controls only while its edit
    /// is open and is removed and cleared by CloseEditor.
    /// </summary>
    private Control customEditor;

    private int savedOrderByColumn = -1, savedCurrentRowIndex = -1, savedScrollX, savedScrollY;
    private bool savedOrderAscending = true;

    public FastGrid()
    {
        InitializeComponent();
        // Built once from the Font at construction; GetFont returns it for every fixed row.
        headerFont = new Font(Font, FontStyle.Bold);
        // Hooks the model's change, auto-add and layout events before anything else reads the
        // data.
        AttachData();
        // The header row stands from the start, so the rows added to a new grid follow it.
        FixedRows = data.FixedRows;
    }

    /// <summary>
    /// SelectionChanged fires from every SetCurrentCell call and once on mouse-up after a drag, not
    /// on each mouse move.
    /// </summary>
    public event EventHandler SelectionChanged;
    public event EventHandler DataChanged;
    public event EventHandler NewRowAdded;
    public event CellEditedEventHandler CellEdited;
    public event ConfirmEditingEventHandler ConfirmingEditing;
    public event EditorShowingEventHandler EditorShowing;
    public event EditorShownEventHandler EditorShown;
    public event NewRowEventHandler BeforeNewRowAdded;
    public event RowDeletedEventHandler RowDeleted;
    public event RowMovedEventHandler RowMoved;
    public event RowMovedEventHandler BeforeRowMoved;
    public event RowResizedEventHandler RowResized;
    public event DynamicItemsRetrievingEventHandler DynamicItemsRetrieving;
    public event EventHandler<FillRangeExecutedEventArgs> FillRangeExecuted;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IGridData Data
    {
        get => data;
        set
        {
            // The three handlers are unhooked from the old model before it is replaced, so it no
            // longer redraws this grid; the same three are hooked to the new one.
            data.DataChanged -= Data_DataChanged;
            data.RowsAutoAdded -= Data_RowsAutoAdded;
            data.LayoutChanged -= Data_LayoutChanged;
            data = value ?? new InfiniteGridData();
            AttachData();
            Invalidate();
        }
    }

    private void AttachData()
    {
        data.DataChanged += Data_DataChanged;
        data.RowsAutoAdded += Data_RowsAutoAdded;
        data.LayoutChanged += Data_LayoutChanged;
    }

    /// <summary>
    /// Scroll ranges depend on row and column extents, so they are recomputed before the repaint.
    /// </summary>
    private void Data_LayoutChanged(object sender, EventArgs e)
    {
        UpdateScrollBars();
        Invalidate();
    }

    public bool PreventFocus { get; set; }
    public bool AllowEditing { get; set; } = true;
    public bool AllowSort { get; set; } = true;
    public bool AllowRowResizing { get; set; } = true;
    public bool EnableFillHandle { get; set; }
    public bool ShowRowLines { get; set; } = true;
    public bool ShowColumnLines { get; set; } = true;
    public Color FixedBackColor { get; set; } = SystemColors.Control;
    /// <summary>
    /// An alias: reading or writing it reads or writes FixedBackColor.
    /// </summary>
    public Color FixedBackColor1 { get => FixedBackColor; set => FixedBackColor = value; }
    /// <summary>When set, fixed cells are shaded from FixedBackColor down to this colour.</summary>
    public Color FixedBackColor2 { get; set; } = Color.Empty;
    /// <summary>
    /// Near means fixed cells use their column's Alignment when painted; Center or Far override it
    /// for fixed cells only.
    /// </summary>
    public StringAlignment FixedCellTextAlignment { get; set; } = StringAlignment.Near;
    /// <summary>When set, DrawCellBackground and DrawCellText paint the non-fixed cells.</summary>
    public bool CustomCellRendering { get; set; }
    /// <summary>When false, empty cells are drawn below the last row down to the bottom of the view.</summary>
    public bool DefinedCellsOnly { get; set; } = true;
    /// <summary>Ranges outlined in their colours, e.g. the ranges a formula names.</summary>
    public Dictionary<CellRange, Color> HighlightedRanges { get; } = new Dictionary<CellRange, Color>();
    /// <summary>
    /// Hands out the colour editor's own list, so changes here show up in that editor.
    /// </summary>
    public List<GarreTix.Common.Drawing.Palette> Palettes => colorComboBox.Palettes;
    public event EventHandler<CellPaintEventArgs> DrawCellBackground;
    public event EventHandler<CellTextPaintEventArgs> DrawCellText;
    public Color FixedForeColor { get; set; } = SystemColors.ControlText;
    public Color GridLineColor { get; set; } = SystemColors.ControlLight;
    public Color SelectionColor { get; set; } = Color.FromArgb(60, Color.DodgerBlue);
    public float ScaleFactor { get => scaleFactor; set => scaleFactor = value; }
    /// <summary>
    /// -1 until OrderByColumn runs with a valid index; a header click compares against it and
    /// OrderedAscending to flip the direction.
    /// </summary>
    public int OrderedByColumn { get; private set; } = -1;
    public bool OrderedAscending { get; private set; } = true;

    public bool AllowMultiSelect
    {
        get => allowMultiSelect;
        set => allowMultiSelect = value;
    }

    /// <summary>
    /// The grid's fixed rows; the ones that the data lacks are created (set to none and raised again,
    /// the data creates each missing one), so a page that the designer gives a header row reads it as Rows[0].
    /// </summary>
    public int FixedRows
    {
        get => data.FixedRows;
        set
        {
            data.FixedRows = 0;
            data.FixedRows = value;
        }
    }

    /// <summary>The grid's fixed columns; as with FixedRows, the ones that the data lacks are created.</summary>
    public int FixedColumns
    {
        get => data.FixedColumns;
        set
        {
            data.FixedColumns = 0;
            data.FixedColumns = value;
        }
    }

    public int CurrentRowIndex
    {
        get => currentRowIndex;
        // Keeps the column but raises it to the first non-fixed one: with no current cell (-1) and
        // 1 fixed column, setting row 5 makes the current cell row 5, column 1. The selection
        // restarts there.
        set => SetCurrentCell(value, Math.Max(currentColumnIndex, data.FixedColumns), false);
    }

    public int CurrentColumnIndex
    {
        get => currentColumnIndex;
        // Mirrors CurrentRowIndex: the row is raised to the first non-fixed row and the selection
        // restarts.
        set => SetCurrentCell(Math.Max(currentRowIndex, data.FixedRows), value, false);
    }

    /// <summary>
    /// Null when there is no current row or the data holds no row at that index.
    /// </summary>
    public GridRow CurrentRow => currentRowIndex >= 0 && data.IsRowDefined(currentRowIndex) ? data.GetRow(currentRowIndex) : null;

    public GridCell CurrentCell => currentRowIndex >= 0 && currentColumnIndex >= 0 ? data.GetCell(currentColumnIndex, currentRowIndex) : null;

    public int EditedRowIndex => editedRowIndex;
    public int EditedColumnIndex => editedColumnIndex;
    public int SelectionStartRow { get => selectionStartRow; set => selectionStartRow = value; }
    public int SelectionStartColumn { get => selectionStartColumn; set => selectionStartColumn = value; }
    public int SelectionEndRow { get => selectionEndRow; set => selectionEndRow = value; }
    public int SelectionEndColumn { get => selectionEndColumn; set => selectionEndColumn = value; }

    /// <summary>The selected cells, from the anchor to the current end, in either direction.</summary>
    public CellRange SelectedRange => selectionStartRow < 0 || selectionStartColumn < 0 ? null
        : new CellRange(selectionStartRow, selectionEndRow, selectionStartColumn, selectionEndColumn);

    /// <summary>
    /// Rows flagged IsSelected, which SetCurrentCell sets; this is separate from the rectangular
    /// SelectedRange.
    /// </summary>
    public List<GridRow> SelectedRows => data.Rows.Where(r => r.IsSelected).ToList();

    protected virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);
    protected virtual void OnDataChanged(EventArgs e) => DataChanged?.Invoke(this, e);
    protected virtual void OnNewRowAdded(EventArgs e) => NewRowAdded?.Invoke(this, e);
    protected virtual void OnCellEdited(CellEditedEventArgs e) => CellEdited?.Invoke(this, e);

    /// <summary>
    /// Pairs with EndUpdate, which rebuilds the data layout, recomputes the scroll ranges and
    /// repaints in one step.
    /// </summary>
    public void BeginUpdate() => redrawAfterChange = false;

    public void EndUpdate()
    {
        redrawAfterChange = true;
        data.UpdateLayout();
        UpdateScrollBars();
        Invalidate();
    }

    public void OrderByColumn(int columnIndex, bool ascending)
    {
        // A negative index changes nothing. Otherwise the data reorders, the sort state is
        // recorded, and OnColumnOrdered runs only when GetColumn returns a column.
        if (columnIndex < 0)
            return;
        if (ascending)
            data.OrderByColumn(columnIndex);
        else
            data.OrderByColumnDescending(columnIndex);
        OrderedByColumn = columnIndex;
        OrderedAscending = ascending;
        Invalidate();
        var column = data.GetColumn(columnIndex);
        if (column != null)
            OnColumnOrdered(new ColumnEventArgs(column));
    }

    public void CollapseRow(GridRow row) => SetCollapsed(row, true);

    public void ExpandRow(GridRow row) => SetCollapsed(row, false);

    private void SetCollapsed(GridRow row, bool collapsed)
    {
        // Null rows and rows without TreeData are ignored.
        if (row?.TreeData == null)
            return;
        row.TreeData.IsCollapsed = collapsed;
        // Every descendant recomputes its visibility from the new flag, and the layout rebuild
        // then moves the rows below.
        foreach (var sub in row.GetAllSubRows())
            sub.TreeData?.UpdateVisibility();
        data.UpdateLayout();
        Invalidate();
    }

    /// <summary>
    /// Fixed rows get the bold header font and all other rows the control's Font.
    /// </summary>
    private Font GetFont(GridColumn column, GridRow row) => row != null && row.IsFixed() ? headerFont : Font;

    private void AddRowInternal(bool nonFixedColumnsOnly, string[] values)
    {
        var row = new GridRow(data) { BasicHeight = data.DefaultRowHeight };
        AppendRow(row);
        // Values start at column 0, or at the first non-fixed column when nonFixedColumnsOnly;
        // with 2 fixed columns values[0] lands in column 2. The row's Index is read after
        // AppendRow has placed it.
        int offset = nonFixedColumnsOnly ? data.FixedColumns : 0;
        for (int i = 0; i < values.Length; i++)
            data.SetCell(i + offset, row.Index, values[i]);
        data.UpdateLayout();
        Invalidate();
    }

    // ---- geometry ----

    private int ScrollX => horizontalScrollBar.Value;
    /// <summary>
    /// Both offsets are in content pixels, since UpdateScrollBars sets each Maximum to the
    /// content's extent.
    /// </summary>
    private int ScrollY => verticalScrollBar.Value;

    /// <summary>The cell's bounds on screen: fixed rows and columns do not scroll.</summary>
    public Rectangle GetCellDisplayBounds(int columnIndex, int rowIndex)
    {
        // The data gives content coordinates, and only the non-fixed axis of each cell moves: a
        // header in row 0 slides sideways but never down. For example, a data cell at content Y
        // 300 with ScrollY 120 is drawn at Y 180.
        var bounds = data.GetCellBounds(columnIndex, rowIndex);
        if (columnIndex >= data.FixedColumns)
            bounds.X -= ScrollX;
        if (rowIndex >= data.FixedRows)
            bounds.Y -= ScrollY;
        return bounds;
    }

    /// <summary>The row and column under a point of the control, or -1.</summary>
    public (int row, int column) GetCellAt(Point p)
    {
        // Points over the fixed rows are looked up as they are; below them the scroll offset is
        // added to turn screen Y into content Y. With fixed height 25 and ScrollY 100, a click at
        // Y 40 looks up content Y 140.
        int fixedHeight = Enumerable.Range(0, data.FixedRows).Sum(i => data.GetRow(i).Height);
        int row = data.GetRowIndexAt(p.Y < fixedHeight ? p.Y : p.Y + ScrollY, false);
        int fixedWidth = Enumerable.Range(0, data.FixedColumns).Sum(i => data.GetColumn(i)?.Width ?? 0);
        // The column lookup gets the pointer's X and a separate offset: 0 over the fixed columns,
        // the horizontal scroll elsewhere.
        int column = data.GetColumnIndexAt(p.X, p.X < fixedWidth ? 0 : ScrollX, row, 0, false);
        return (row, column);
    }

    private Rectangle GetFillHandleBounds()
    {
        var range = SelectedRange;
        if (range == null)
            return Rectangle.Empty;
        // The handle is centred on the bottom-right corner of the range's EndColumn and EndRow
        // cell: with right 200, bottom 100 and size 6 it spans 196 to 202 by 96 to 102.
        var cell = GetCellDisplayBounds(range.EndColumn, range.EndRow);
        int size = (int)(fillHandleSize * scaleFactor);
        return new Rectangle(cell.Right - size / 2 - 1, cell.Bottom - size / 2 - 1, size, size);
    }

    /// <summary>
    /// The area left of and above any visible scroll bar; painting clips to it, and page sizes and
    /// AdjustView measure against it.
    /// </summary>
    private Rectangle ViewBounds => new Rectangle(0, 0, verticalScrollBar.Visible ? verticalScrollBar.Left : ClientSize.Width,
        horizontalScrollBar.Visible ? horizontalScrollBar.Top : ClientSize.Height);

    private void UpdateScrollBars()
    {
        // Only visible rows and columns count. Maximum is the farthest bottom or right edge, and
        // LargeChange is one view, so the thumb covers one screen.
        var rows = data.Rows.Where(r => r.IsVisible()).ToList();
        var columns = data.Columns.Where(c => c.Visible).ToList();
        int contentHeight = rows.Count == 0 ? 0 : rows.Max(r => r.Y + r.Height);
        int contentWidth = columns.Count == 0 ? 0 : columns.Max(c => c.X + c.Width);
        var view = ViewBounds;
        verticalScrollBar.LargeChange = Math.Max(1, view.Height);
        // One wheel or arrow step is one default row height vertically and a quarter column width
        // horizontally (100 gives 25). Math.Max keeps steps at least 1 and Maximum at least 0 for
        // empty data.
        verticalScrollBar.SmallChange = Math.Max(1, data.DefaultRowHeight);
        verticalScrollBar.Maximum = Math.Max(0, contentHeight);
        horizontalScrollBar.LargeChange = Math.Max(1, view.Width);
        horizontalScrollBar.SmallChange = Math.Max(1, data.DefaultColumnWidth / 4);
        horizontalScrollBar.Maximum = Math.Max(0, contentWidth);
    }

    /// <summary>Scrolls so that the current cell is in view.</summary>
    public void AdjustView()
    {
        // With no current cell there is nothing to bring into view.
        if (currentRowIndex < 0 || currentColumnIndex < 0)
            return;
        var bounds = data.GetCellBounds(currentColumnIndex, currentRowIndex);
        var view = ViewBounds;
        if (currentRowIndex >= data.FixedRows)
        {
            // Rows scrolled under the fixed band are hidden, so the top is compared after
            // subtracting its height. A row at Y 300 under a 25-pixel band needs ScrollY at most
            // 275, else the bar is set to 275. A row whose bottom passes the view, say bottom 600
            // with view height 400, scrolls to 200, capped at Maximum.
            int fixedHeight = Enumerable.Range(0, data.FixedRows).Sum(i => data.GetRow(i).Height);
            if (bounds.Y - fixedHeight < ScrollY)
                verticalScrollBar.Value = Math.Max(0, bounds.Y - fixedHeight);
            else if (bounds.Bottom > ScrollY + view.Height)
                verticalScrollBar.Value = Math.Min(verticalScrollBar.Maximum, bounds.Bottom - view.Height);
        }
        if (currentColumnIndex >= data.FixedColumns)
        {
            // Horizontally the bar moves so the cell's right edge meets the view's right edge when
            // it lies beyond it.
            if (bounds.Right > ScrollX + view.Width)
                horizontalScrollBar.Value = Math.Min(horizontalScrollBar.Maximum, bounds.Right - view.Width);
        }
    }

    // ---- drawing ----

    private void FastGrid_Paint(object sender, PaintEventArgs e)
    {
        var g = e.Graphics;
        var view = ViewBounds;
        // Clipping to the view keeps cells from painting over the scroll bars.
        g.SetClip(view);
        var range = SelectedRange;
        // These pens, brushes and the format live for one paint and are disposed at its end;
        // textBrush is kept as a field and only recoloured from ForeColor.
        using var linePen = new Pen(GridLineColor);
        using var fixedBrush = new SolidBrush(FixedBackColor);
        using var selectionBrush = new SolidBrush(SelectionColor);
        using var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
        textBrush.Color = ForeColor;
        // Fixed rows that hold no cells yet still show, with the column headers in the first one.
        var rows = Enumerable.Range(0, data.FixedRows).Where(i => !data.IsRowDefined(i)).Select(i => (index: i, row: data.GetRow(i)))
            .Concat(data.Rows.Select(r => (index: r.Index, row: r)));
        // Rows and columns are walked last to first, so where cells overlap the earlier ones are
        // drawn last and end up on top.
        foreach (var (rowIndex, row) in rows.Where(r => r.row.IsVisible()).Reverse())
        {
            bool isFixedRow = rowIndex < data.FixedRows;
            foreach (var column in data.Columns.Where(c => c.Visible).Reverse())
            {
                var bounds = GetCellDisplayBounds(column.Index, rowIndex);
                // Cells outside the view are skipped, so drawing cost follows the visible cells
                // rather than the data size.
                if (!bounds.IntersectsWith(view))
                    continue;
                bool isFixed = isFixedRow || column.Index < data.FixedColumns;
                var cell = data.TryGetCell(column.Index, rowIndex);
                // Background priority: fixed cells get the gradient when FixedBackColor2 is set
                // (zero-height bounds take the flat fill), else FixedBackColor. Non-fixed cells go
                // to DrawCellBackground when custom rendering has a handler and a cell, then
                // selection shading, then the even-row colour.
                if (isFixed && !FixedBackColor2.IsEmpty && bounds.Height > 0)
                {
                    using var gradient = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, FixedBackColor, FixedBackColor2, 90f);
                    g.FillRectangle(gradient, bounds);
                }
                else if (isFixed)
                    g.FillRectangle(fixedBrush, bounds);
                else if (CustomCellRendering && cell != null && DrawCellBackground != null)
                    DrawCellBackground(this, new CellPaintEventArgs(g, cell, rowIndex, column.Index, bounds));
                else if (row.IsSelected || (range != null && range.Contains(rowIndex, column.Index)))
                    g.FillRectangle(selectionBrush, bounds);
                else if (!EvenRowColor.IsEmpty && rowIndex % 2 == 0)
                {
                    using var evenBrush = new SolidBrush(EvenRowColor);
                    g.FillRectangle(evenBrush, bounds);
                }
                // Empty cells in the first fixed row show their column's Header, so headers need
                // no stored cells.
                if ((cell == null || cell.IsEmpty()) && rowIndex == 0 && isFixedRow)
                    cell = new GridCell(column.Header);
                // Images are drawn at their own size, 2 pixels from the left and centred
                // vertically; other values are drawn as text.
                if (cell?.Value is Image image)
                    g.DrawImage(image, bounds.X + 2, bounds.Y + (bounds.Height - image.Height) / 2);
                else if (cell != null)
                {
                    // Fixed cells use FixedCellTextAlignment only when it is not Near; every other
                    // case takes the column's Alignment.
                    format.Alignment = isFixed && FixedCellTextAlignment != StringAlignment.Near ? FixedCellTextAlignment : column.Alignment;
                    // Text keeps 3 pixels from the left and right edges.
                    var textBounds = Rectangle.Inflate(bounds, -3, 0);
                    if (!isFixed && CustomCellRendering && DrawCellText != null)
                        DrawCellText(this, new CellTextPaintEventArgs(g, cell, rowIndex, column.Index, textBounds, cell.GetValueString(), GetFont(column, row), textBrush, format));
                    else if (isFixed)
                    {
                        using var fixedText = new SolidBrush(FixedForeColor);
                        g.DrawString(cell.GetValueString(), GetFont(column, row), fixedText, textBounds, format);
                    }
                    else
                        g.DrawString(cell.GetValueString(), GetFont(column, row), textBrush, textBounds, format);
                }
                // Grid lines sit on the cell's last pixel column and row, inside its own bounds.
                if (ShowColumnLines)
                    g.DrawLine(linePen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
                if (ShowRowLines)
                    g.DrawLine(linePen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            }
        }
        // With DefinedCellsOnly off, empty rows are suggested below the last row. Horizontal lines
        // repeat every scaled default row height down to the view's bottom, ending at the
        // rightmost visible column, and column lines continue down from the last row.
        if (!DefinedCellsOnly && ShowRowLines && data.Rows.Count > 0)
        {
            var last = data.Rows[data.Rows.Count - 1];
            var lastBounds = GetCellDisplayBounds(data.Columns.FirstOrDefault(c => c.Visible)?.Index ?? 0, last.Index);
            int right = data.Columns.Where(c => c.Visible).Select(c => GetCellDisplayBounds(c.Index, last.Index).Right).DefaultIfEmpty(lastBounds.Right).Max();
            int rowHeight = Math.Max(4, (int)(DefaultRowHeight * data.Zoom));
            for (int y = lastBounds.Bottom + rowHeight; y < view.Bottom; y += rowHeight)
                g.DrawLine(linePen, view.Left, y - 1, right - 1, y - 1);
            if (ShowColumnLines)
                foreach (var column in data.Columns.Where(c => c.Visible))
                {
                    int x = GetCellDisplayBounds(column.Index, last.Index).Right - 1;
                    g.DrawLine(linePen, x, lastBounds.Bottom, x, view.Bottom);
                }
        }
        // Each range is outlined from its start cell's bounds to its end cell's bounds, in a
        // 2-pixel pen of its colour; null keys are skipped.
        foreach (var highlighted in HighlightedRanges.Where(h => h.Key != null))
        {
            using var highlightPen = new Pen(highlighted.Value, 2);
            g.DrawRectangle(highlightPen, Rectangle.Union(GetCellDisplayBounds(highlighted.Key.StartColumn, highlighted.Key.StartRow),
                GetCellDisplayBounds(highlighted.Key.EndColumn, highlighted.Key.EndRow)));
        }
        // The current cell's frame is drawn only while the grid has focus.
        if (currentRowIndex >= 0 && currentColumnIndex >= 0 && Focused)
            g.DrawRectangle(cellSelectionPen, GetCellDisplayBounds(currentColumnIndex, currentRowIndex));
        // The handle is drawn on every paint that has a selection; during a drag the prospective
        // target gets a dashed outline.
        if (EnableFillHandle && range != null)
        {
            g.FillRectangle(Brushes.DodgerBlue, GetFillHandleBounds());
            if (filling && fillTarget != null)
            {
                var from = GetCellDisplayBounds(fillTarget.StartColumn, fillTarget.StartRow);
                var to = GetCellDisplayBounds(fillTarget.EndColumn, fillTarget.EndRow);
                using var dashed = new Pen(Color.DodgerBlue) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
                g.DrawRectangle(dashed, Rectangle.Union(from, to));
            }
        }
    }

    // ---- selection ----

    /// <summary>Moves the current cell; with extend the selection grows from its anchor, else it restarts there.</summary>
    public void SetCurrentCell(int rowIndex, int columnIndex, bool extend)
    {
        // Negative indices are ignored, so this cannot clear the current cell.
        if (rowIndex < 0 || columnIndex < 0)
            return;
        // An open editor is committed first; the move goes ahead whatever ConfirmEditing returns.
        if (editing)
            ConfirmEditing(ConfirmEditingReason.SelectionStarted);
        bool rowChanged = rowIndex != currentRowIndex;
        currentRowIndex = rowIndex;
        currentColumnIndex = columnIndex;
        // CurrentRowChanged is raised only when the row index differs, before the selection is
        // updated.
        if (rowChanged)
            CurrentRowChanged?.Invoke(this, EventArgs.Empty);
        // The anchor is reset unless extending from an existing one. Row flags are cleared
        // whenever it resets, except on a first shift-extension under AllowMultiSelect; extending
        // keeps them, so each row passed through gains IsSelected.
        if (!extend || selectionStartRow < 0)
        {
            selectionStartRow = rowIndex;
            selectionStartColumn = columnIndex;
            if (!allowMultiSelect || !extend)
                foreach (var row in data.Rows)
                    row.IsSelected = false;
        }
        selectionEndRow = rowIndex;
        selectionEndColumn = columnIndex;
        // Only rows the data holds get flagged.
        if (data.IsRowDefined(rowIndex))
            data.GetRow(rowIndex).IsSelected = true;
        AdjustView();
        Invalidate();
        OnSelectionChanged(EventArgs.Empty);
    }

    private void FastGrid_MouseDown(object sender, MouseEventArgs e)
    {
        // Any click takes the focus unless PreventFocus is set; buttons other than the left one
        // stop there.
        if (!PreventFocus)
            Focus();
        if (e.Button != MouseButtons.Left)
            return;
        // The handle is tested before the cell hit test, so a press on it starts a fill drag
        // instead of moving the selection; any open edit is committed first.
        if (EnableFillHandle && GetFillHandleBounds().Contains(e.Location))
        {
            if (editing)
                ConfirmEditing(ConfirmEditingReason.SelectionStarted);
            filling = true;
            fillTarget = SelectedRange;
            return;
        }
        var (row, column) = GetCellAt(e.Location);
        // Clicks on fixed rows or columns never move the current cell; this includes -1 from empty
        // space. A single click in a fixed row sorts its column ascending, or descending when that
        // column is already sorted ascending.
        if (row < data.FixedRows || column < data.FixedColumns)
        {
            if (row >= 0 && row < data.FixedRows && column >= 0 && AllowSort && e.Clicks == 1)
                OrderByColumn(column, OrderedByColumn != column || !OrderedAscending);
            return;
        }
        // Measured before SetCurrentCell moves the cell, so only a second click on the same cell
        // counts.
        bool sameCell = row == currentRowIndex && column == currentColumnIndex;
        SetCurrentCell(row, column, (ModifierKeys & Keys.Shift) != 0);
        selecting = true;
        TryAutoScroll(e);
        // OnSingleClick edits at once. OnDelayedSingleClick acts only on a click on the cell that
        // was already current, remembering it and starting renamingTimer.
        if (EditStyle == EditStyle.OnSingleClick && e.Clicks == 1)
            BeginEditing(EditSource.SingleClick);
        else if (sameCell && EditStyle == EditStyle.OnDelayedSingleClick && e.Clicks == 1)
        {
            renamingRow = row;
            renamingColumn = column;
            renamingTimer.Start();
        }
    }

    private void FastGrid_MouseMove(object sender, MouseEventArgs e)
    {
        var (row, column) = GetCellAt(e.Location);
        // Hover indices follow the pointer over any cell, -1 outside.
        if (row != hoverRowIndex || column != hoverColumnIndex)
        {
            hoverRowIndex = row;
            hoverColumnIndex = column;
        }
        // Only left-button drags over data cells go further, so dragging onto headers stops the
        // update.
        if (e.Button != MouseButtons.Left || row < data.FixedRows || column < data.FixedColumns)
            return;
        if (filling)
        {
            fillTarget = GetFillTarget(row, column);
            Invalidate();
        }
        else if (selecting && (row != selectionEndRow || column != selectionEndColumn))
        {
            // A drag writes the fields directly rather than through SetCurrentCell: no edit
            // commit, no row flags, no AdjustView and no SelectionChanged until mouse-up.
            currentRowIndex = row;
            currentColumnIndex = column;
            selectionEndRow = row;
            selectionEndColumn = column;
            Invalidate();
        }
        TryAutoScroll(e);
    }

    private void FastGrid_MouseUp(object sender, MouseEventArgs e)
    {
        // Releasing a fill drag fills from the selection to the last target. A target equal to the
        // selection fills no cells, since FillRange skips source cells.
        if (filling)
        {
            filling = false;
            if (fillTarget != null)
                FillRange(SelectedRange, fillTarget);
            fillTarget = null;
        }
        else if (selecting)
            OnSelectionChanged(EventArgs.Empty);
        selecting = false;
        // Auto-scrolling stops with any release.
        autoscrollTimer.Stop();
        Invalidate();
    }

    private void FastGrid_MouseLeave(object sender, EventArgs e)
    {
        hoverRowIndex = -1;
        hoverColumnIndex = -1;
    }

    private void FastGrid_DoubleClick(object sender, EventArgs e)
    {
        // The delayed-click timer is stopped so the second click does not also start it. The
        // pointer's current position is hit-tested, since EventArgs carries none.
        renamingTimer.Stop();
        var (row, column) = GetCellAt(PointToClient(Cursor.Position));
        // Double clicks on fixed cells, or with EditStyle Disabled, do nothing.
        if (row >= data.FixedRows && column >= data.FixedColumns && EditStyle != EditStyle.Disabled)
        {
            if (row != currentRowIndex || column != currentColumnIndex)
                SetCurrentCell(row, column, false);
            BeginEditing(EditSource.DoubleClick);
        }
    }

    private void FastGrid_KeyDown(object sender, KeyEventArgs e)
    {
        // While an editor is open its own key handler runs and the grid leaves keys alone.
        if (editing)
            return;
        // With no current cell, movement starts from the first data cell: with 1 fixed row, -1
        // becomes row 1.
        int row = Math.Max(currentRowIndex, data.FixedRows), column = Math.Max(currentColumnIndex, data.FixedColumns);
        bool extend = e.Shift;
        switch (e.KeyCode)
        {
            // Up and Left stop at the first non-fixed row or column; Down, Right and Tab have no
            // upper bound here.
            case Keys.Up: SetCurrentCell(Math.Max(data.FixedRows, row - 1), column, extend); break;
            case Keys.Down: SetCurrentCell(row + 1, column, extend); break;
            case Keys.Left: SetCurrentCell(row, Math.Max(data.FixedColumns, column - 1), extend); break;
            case Keys.Right:
            case Keys.Tab: SetCurrentCell(row, column + 1, extend); break;
            case Keys.F2:
            case Keys.Enter: BeginEditing(EditSource.KeyNavigation); break;
            case Keys.Delete: ClearSelectedCells(); break;
            case Keys.A when e.Control: SelectAll(); break;
            // Other keys return without marking the event handled.
            default: return;
        }
        e.Handled = true;
    }

    /// <summary>Typing a character on a cell starts editing with that character.</summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        // Only a text box editor gets the typed character, as its whole text with the caret after
        // it; other editor types open without it.
        if (!editing && !char.IsControl(e.KeyChar) && currentRowIndex >= 0 && BeginEditing(EditSource.KeyPress) && GetActiveEditor() is ThemedTextBox box)
        {
            box.Text = e.KeyChar.ToString();
            box.SelectionStart = 1;
            e.Handled = true;
        }
    }

    protected override bool IsInputKey(Keys keyData)
    {
        switch (keyData & Keys.KeyCode)
        {
            // Arrow keys and Tab are claimed as input keys so they reach KeyDown instead of moving
            // focus to another control.
            case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Tab: return true;
        }
        return base.IsInputKey(keyData);
    }

    private void ClearSelectedCells()
    {
        var range = SelectedRange;
        // Clears each editable, non-empty cell of the selection one by one, raising CellEdited
        // with the old value for each.
        if (range == null || !AllowEditing)
            return;
        for (int r = range.StartRow; r <= range.EndRow; r++)
            for (int c = range.StartColumn; c <= range.EndColumn; c++)
                if (data.IsCellEditable(c, r) && data.TryGetCell(c, r) is { } cell && !cell.IsEmpty())
                {
                    var oldValue = cell.Value;
                    data.SetCell(c, r, null);
                    OnCellEdited(new CellEditedEventArgs(null, oldValue, r, c));
                }
        Invalidate();
    }

    // ---- fill handle ----

    /// <summary>
    /// The range the fill handle would fill when released on (row, column): the selection stretched
    /// down or right, whichever way the pointer went further.
    /// </summary>
    private CellRange GetFillTarget(int row, int column)
    {
        var source = SelectedRange;
        if (source == null)
            return null;
        // The selection stretches the way the pointer went further past its end, with ties going
        // down. With the end at row 5, column 3 and the pointer at row 9, column 4, down is 4 and
        // right is 1, so the rows extend to 9. A pointer at or above and left of the end returns
        // the selection itself.
        int down = row - source.EndRow, right = column - source.EndColumn;
        if (down <= 0 && right <= 0)
            return source;
        return down >= right
            ? new CellRange(source.StartRow, row, source.StartColumn, source.EndColumn)
            : new CellRange(source.StartRow, source.EndRow, source.StartColumn, column);
    }

    /// <summary>
    /// Repeats the source cells' values over the target range, in the source's pattern; each filled
    /// cell raises CellEdited, and FillRangeExecuted follows.
    /// </summary>
    public void FillRange(CellRange source, CellRange target)
    {
        // Nothing happens without both ranges or with AllowEditing off.
        if (source == null || target == null || !AllowEditing)
            return;
        int height = source.EndRow - source.StartRow + 1, width = source.EndColumn - source.StartColumn + 1;
        for (int r = target.StartRow; r <= target.EndRow; r++)
        {
            for (int c = target.StartColumn; c <= target.EndColumn; c++)
            {
                // Source cells and cells the data marks non-editable keep their values.
                if (source.Contains(r, c) || !data.IsCellEditable(c, r))
                    continue;
                // Modulo repeats the source pattern: for source rows 2 to 3 (height 2), target row
                // 6 reads row 2+(4%2)=2 and row 7 reads row 3. A missing source cell fills with
                // null.
                var value = data.TryGetCell(source.StartColumn + (c - source.StartColumn) % width, source.StartRow + (r - source.StartRow) % height)?.Value;
                data.SetCell(c, r, value);
                OnCellEdited(new CellEditedEventArgs(value, r, c));
            }
        }
        // The selection becomes the target range; the current cell stays where it was.
        selectionStartRow = target.StartRow;
        selectionStartColumn = target.StartColumn;
        selectionEndRow = target.EndRow;
        selectionEndColumn = target.EndColumn;
        data.UpdateLayout();
        Invalidate();
        FillRangeExecuted?.Invoke(this, new FillRangeExecutedEventArgs(source, target));
    }

    // ---- editing ----

    private Control GetActiveEditor()
    {
        // The custom editor wins when there is one; otherwise the first visible built-in editor is
        // taken, and BeginEditing shows only one at a time.
        if (!editing)
            return null;
        if (customEditor != null)
            return customEditor;
        Control[] editors = { textBox, comboBox, multiComboBox, dateTimePicker, multiCheckEditor, colorComboBox };
        return editors.FirstOrDefault(x => x.Visible);
    }

    private ValueEditorType GetEditorType(GridColumn column, GridRow row)
    {
        // The row's EditorType is used when present, else the column's. Default is then chosen by
        // column type: DateTime or DateTime? gives the date picker, Color the colour picker, else
        // a combo box when the column has items, otherwise a text box.
        var type = row?.EditorType ?? column?.EditorType ?? ValueEditorType.Default;
        if (type == ValueEditorType.Default)
        {
            if (column?.Type == typeof(DateTime) || column?.Type == typeof(DateTime?))
                return ValueEditorType.DateTimePicker;
            if (column?.Type == typeof(Color))
                return ValueEditorType.ColorPicker;
            return column?.Items?.Count > 0 ? ValueEditorType.ComboBox : ValueEditorType.TextBox;
        }
        return type;
    }

    /// <summary>
    /// Opens the editor of the current cell when the grid, row and column allow editing; handlers of
    /// EditorShowing may supply their own editor. Returns whether an editor opened.
    /// </summary>
    public bool BeginEditing(EditSource source)
    {
        // Fixed cells, cells the data marks non-editable and a grid with AllowEditing off never
        // open an editor.
        if (!AllowEditing || currentRowIndex < data.FixedRows || currentColumnIndex < data.FixedColumns
            || !data.IsCellEditable(currentColumnIndex, currentRowIndex))
            return false;
        // An editor already open is committed before the new one is set up.
        if (editing)
            ConfirmEditing(ConfirmEditingReason.BeginAnotherEditing);
        var column = data.GetColumn(currentColumnIndex);
        var row = data.GetRow(currentRowIndex);
        // A missing cell is edited as an empty GridCell.
        var cell = data.GetCell(currentColumnIndex, currentRowIndex) ?? new GridCell(null);
        var bounds = GetCellDisplayBounds(currentColumnIndex, currentRowIndex);

        // BeforeEditing handlers see the editor type about to be used; they may change it through
        // Editor, since the type is read back from there, or cancel.
        var before = new CellEventArgs(cell, currentRowIndex, currentColumnIndex) { Editor = GetEditorType(column, row) };
        BeforeEditing?.Invoke(this, before);
        if (before.Cancel)
            return false;

        var showing = new CustomEditorEventArgs(cell, column, row, currentColumnIndex, currentRowIndex, bounds);
        EditorShowing?.Invoke(this, showing);
        // Handled means a handler took over; no editor opens and editing stays off.
        if (showing.Handled)
            return false;

        // The edited cell is recorded before any editor is built, so the CheckBox case below and a
        // later SetEditedValue write to this cell.
        editedRowIndex = currentRowIndex;
        editedColumnIndex = currentColumnIndex;
        editing = true;
        Control editor;
        if (showing.Editor != null)
        {
            customEditor = editor = showing.Editor;
            // A custom editor implementing IFastGridCustomEditor gets the cell's value; it joins
            // the grid's Controls for this edit only.
            if (customEditor is IFastGridCustomEditor custom)
                custom.EditedContent = cell.Value;
            Controls.Add(customEditor);
        }
        else
        {
            var type = before.Editor;
            // Row items take precedence over column items; with neither the list is empty.
            var items = row.Items ?? column?.Items ?? new List<object>();
            if (type == ValueEditorType.Dynamic)
            {
                // Dynamic handlers get a copy of the items and may replace the list; the result is
                // shown in an ordinary combo box.
                var itemsArgs = new ItemsEventArgs(currentRowIndex, currentColumnIndex, new List<object>(items));
                DynamicItemsRetrieving?.Invoke(this, itemsArgs);
                items = itemsArgs.Items ?? new List<object>();
                type = ValueEditorType.ComboBox;
            }
            switch (type)
            {
                case ValueEditorType.ComboBox:
                case ValueEditorType.DropDownList:
                    comboBox.DropDownKind = type == ValueEditorType.DropDownList ? ComboBoxKind.DropDownList : ComboBoxKind.DropDown;
                    comboBox.SetItems(items);
                    comboBox.Text = cell.GetValueString();
                    editor = comboBox;
                    break;
                case ValueEditorType.DateTimePicker:
                    // A value that is not a DateTime starts the picker at today.
                    dateTimePicker.Value = cell.Value is DateTime date ? date : DateTime.Today;
                    editor = dateTimePicker;
                    break;
                case ValueEditorType.MultiCheckEditor:
                    multiCheckEditor.Values = new List<object>(items);
                    // An item is checked when the cell's value is a non-string sequence containing
                    // it; strings are excluded because they enumerate as characters.
                    multiCheckEditor.CheckedIndices = items.Select((x, i) => (x, i))
                        .Where(p => cell.Value is System.Collections.IEnumerable values && !(cell.Value is string) && values.Cast<object>().Contains(p.x))
                        .Select(p => p.i).ToList();
                    editor = multiCheckEditor;
                    break;
                case ValueEditorType.ColorPicker:
                    // A value that is not a Color starts the picker at black.
                    colorComboBox.SelectedColor = cell.Value is Color color ? color : Color.Black;
                    editor = colorComboBox;
                    break;
                case ValueEditorType.MultiComboBox:
                    multiComboBox.AvailableItems.Clear();
                    multiComboBox.AvailableItems.AddRange(items.Select(x => new ValueItem(x?.ToString(), x)));
                    multiComboBox.SetSelectedItemsByValues(cell.Value is System.Collections.IEnumerable list && !(cell.Value is string) ? list.Cast<object>() : new object[0]);
                    editor = multiComboBox;
                    break;
                case ValueEditorType.CheckBox:
                    // A check box has no editor: editing is switched off and the negated value is
                    // stored at once, so true becomes false and anything else, null included,
                    // becomes true. The call returns false because no editor opened.
                    editing = false;
                    SetEditedValue(!(cell.Value is true));
                    return false;
                default:
                    // Only MultiLineTextBox gets a multiline box; the text is selected so typing
                    // replaces it.
                    textBox.Multiline = type == ValueEditorType.MultiLineTextBox;
                    textBox.Text = cell.GetValueString();
                    textBox.SelectAll();
                    editor = textBox;
                    break;
            }
        }
        // The editor is laid over the cell's screen bounds as they were when editing began,
        // brought to the front and focused before EditorShown is raised.
        editor.Bounds = bounds;
        editor.Visible = true;
        editor.BringToFront();
        editor.Focus();
        EditorShown?.Invoke(this, new EditorEventArgs(editor));
        return true;
    }

    /// <summary>Closes the editor and stores its value, unless a ConfirmingEditing handler keeps it open.</summary>
    public bool ConfirmEditing(ConfirmEditingReason reason)
    {
        // Returns false and leaves the editor as it is when nothing is edited, while
        // suppressedEditorClose is set, or when a handler cancels; TextBox_KeyDown moves on only
        // when this returns true.
        if (!editing || suppressedEditorClose)
            return false;
        var confirm = new ConfirmEditingEventArgs(reason);
        ConfirmingEditing?.Invoke(this, confirm);
        if (confirm.CancelConfirming)
            return false;
        var editor = GetActiveEditor();
        // The value is read from the editor before CloseEditor hides it. A combo box gives its
        // SelectedItem only when that item's text equals the box's text, else the typed text. The
        // date picker drops the time part, and the multi-value editors give lists.
        object value = editor switch
        {
            IFastGridCustomEditor custom => custom.EditedContent,
            ThemedComboBox box => box.SelectedItem != null && box.SelectedItem.ToString() == box.Text ? box.SelectedItem : box.Text,
            DateTimePicker picker => picker.Value.Date,
            MultiCheckEditor check => check.CheckedIndices.Select(i => check.Values[i]).ToList(),
            ColorComboBox colors => colors.SelectedColor,
            MultiValueComboBox multi => multi.SelectedItems.Select(x => x.Value).ToList(),
            _ => editor?.Text,
        };
        CloseEditor();
        // The value is stored after closing, at the cell recorded in BeginEditing.
        SetEditedValue(value);
        return true;
    }

    /// <summary>Closes the editor without storing its value.</summary>
    public void CancelEditing()
    {
        if (editing)
            CloseEditor();
    }

    /// <summary>
    /// Hides the editor and gives the keys back to the grid. Mono leaves them with a hidden editor that
    /// had them, and the grid's Focus hands them on to that editor again, so the editor leaves the grid's
    /// controls while the grid takes the focus.
    /// </summary>
    private void CloseEditor()
    {
        // The editor is looked up before editing is cleared, since GetActiveEditor returns null
        // once the flag is false.
        var editor = GetActiveEditor();
        editing = false;
        if (editor != null)
            editor.Visible = false;
        // A custom editor is removed from Controls and forgotten on every close, so the next edit
        // starts without it.
        if (customEditor != null)
        {
            Controls.Remove(customEditor);
            customEditor = null;
        }
        else if (editor != null && editor.ContainsFocus && !PreventFocus)
        {
            Controls.Remove(editor);
            Focus();
            Controls.Add(editor);
        }
        // The grid takes the focus back unless PreventFocus is set.
        if (!PreventFocus)
            Focus();
    }

    private void SetEditedValue(object value)
    {
        var column = data.GetColumn(editedColumnIndex);
        // Text meant for a column of another type is converted to it, through the underlying type
        // for Nullable columns, and empty text becomes null. For example "42" for an int? column
        // stores the number 42.
        if (value is string text && column != null && column.Type != typeof(string) && column.Type != typeof(object))
        {
            try
            {
                value = text.Length == 0 ? null : Convert.ChangeType(text, Nullable.GetUnderlyingType(column.Type) ?? column.Type);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                // Text that cannot be converted is dropped: the cell keeps its value and
                // CellEdited is not raised.
                return;
            }
        }
        var old = data.TryGetCell(editedColumnIndex, editedRowIndex)?.Value;
        // An unchanged value stores nothing and raises no CellEdited.
        if (Equals(old, value))
            return;
        data.SetCell(editedColumnIndex, editedRowIndex, value);
        data.UpdateLayout();
        Invalidate();
        // CellEdited carries both values and the edited position, after the data and layout are
        // updated.
        OnCellEdited(new CellEditedEventArgs(value, old, editedRowIndex, editedColumnIndex));
    }

    private void TextBox_KeyDown(object sender, KeyEventArgs e)
    {
        // Escape discards the edit. Enter commits and moves down one row, except Shift+Enter in a
        // multiline box, which falls to default and is left to the text box.
        switch (e.KeyCode)
        {
            case Keys.Escape:
                CancelEditing();
                break;
            case Keys.Enter when !(textBox.Multiline && e.Shift):
                if (ConfirmEditing(ConfirmEditingReason.Enter))
                    SetCurrentCell(currentRowIndex + 1, currentColumnIndex, false);
                break;
            case Keys.Tab:
                // Tab commits and moves one column right.
                if (ConfirmEditing(ConfirmEditingReason.TabPressed))
                    SetCurrentCell(currentRowIndex, currentColumnIndex + 1, false);
                break;
            case Keys.Up:
            case Keys.Down:
                // In a single-line box Up and Down commit and move one row, never above the first
                // data row.
                if (!textBox.Multiline && ConfirmEditing(ConfirmEditingReason.ArrowKeyPressed))
                    SetCurrentCell(Math.Max(data.FixedRows, currentRowIndex + (e.KeyCode == Keys.Up ? -1 : 1)), currentColumnIndex, false);
                break;
            default:
                return;
        }
        // Each matched key is consumed so the text box does not act on it as well.
        e.Handled = true;
        e.SuppressKeyPress = true;
    }

    // ---- scrolling and layout ----

    private void HorizontalScrollBar_Scroll(object sender, ThemedScrollEventArgs e) => ConfirmEditing(ConfirmEditingReason.Scrolling);

    /// <summary>
    /// Scrolling with a bar commits any open edit, since the editor keeps the bounds it was given
    /// in BeginEditing.
    /// </summary>
    private void VerticalScrollBar_Scroll(object sender, ThemedScrollEventArgs e) => ConfirmEditing(ConfirmEditingReason.Scrolling);

    private void HorizontalScrollBar_ValueChanged(object sender, EventArgs e) => Invalidate();

    /// <summary>
    /// Any value change, from a bar or from AdjustView, repaints at the new offset.
    /// </summary>
    private void VerticalScrollBar_ValueChanged(object sender, EventArgs e) => Invalidate();

    private void FastGrid_Resize(object sender, EventArgs e)
    {
        // The view size sets the page sizes, so they are recomputed on each resize.
        UpdateScrollBars();
        Invalidate();
    }

    private void FastGrid_Load(object sender, EventArgs e)
    {
        // The layout is rebuilt first so that UpdateScrollBars measures the computed row and
        // column positions.
        data.UpdateLayout();
        UpdateScrollBars();
    }

    public void ApplyTheme()
    {
        // The list colours come from the renderer's basic style; painting recolours the text brush
        // from ForeColor on each paint.
        BackColor = ApplicationRenderer.BasicStyle.ListBackgroundColor;
        ForeColor = ApplicationRenderer.BasicStyle.ListForeColor;
        Invalidate();
    }
}
