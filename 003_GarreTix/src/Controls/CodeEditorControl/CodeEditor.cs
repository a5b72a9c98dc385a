/*
 * A Windows Forms control that edits multi-line text kept as a list of strings, one per line, and
 * paints it itself on a fixed-width character grid. Text enters through the Text setter, which
 * splits it on Environment.NewLine, and through keys handled in ProcessCmdKey and OnKeyPress;
 * edits are handed to command objects run on a command stack for undo and redo, while internal
 * methods such as PerformInsert, PerformDelete, Delete, BreakLineAt and MergeTwoLinesFrom change
 * the line list directly. The selection is a pair of positions, an anchor (from) and a cursor
 * (to); after each move or edit AdjustView recomputes the visible window firstLine..lastLine and
 * firstCol..lastCol and pushes it into the scrollbars, whose value events feed it back. OnPaint
 * draws row backgrounds, colored segments from per-line formats built from keyword patterns or
 * supplied through the ScreenFormatting event, the selection and the cursor, and a timer makes the
 * cursor blink by repainting only its rectangle.
 */
using ElleRen.Svg;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Resources.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GarreTix.Controls.CodeEditorControl
{
    /// <summary>
    /// Implements the localization interface to translate the context menu, and the global scroll
    /// interface to take mouse wheel input while the pointer is over the control.
    /// </summary>
    public class CodeEditor : UserControl, Localization.ILocalizable, Common.Gui.Scrollable.IGlobalScrollable
    {
        /// <summary>
        /// Raised during each full repaint, but only while Keywords is empty; a handler can then
        /// supply formats for the visible lines, for example through SetFormat, before OnPaint
        /// reads them.
        /// </summary>
        public event ScreenFormattingEventHandler ScreenFormatting;

        public delegate void ScreenFormattingEventHandler(object sender, ScreenFormattingEventArgs e);

        /// <summary>
        /// Copies the delegate into a local under a lock on the delegate itself and invokes that
        /// copy, so the null test and the call use one and the same handler list.
        /// </summary>
        public virtual void OnScreenFormatting(ScreenFormattingEventArgs e)
        {
            if (ScreenFormatting != null)
            {
                ScreenFormattingEventHandler handler;
                lock (ScreenFormatting)
                {
                    handler = ScreenFormatting;
                }

                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        public delegate void TextChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by the Text setter, PerformInsert, Delete(TextPosition, TextPosition) and the
        /// typing path of InsertCharacter; BindText, BreakLineAt and MergeTwoLinesFrom change the
        /// lines without raising it.
        /// </summary>
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event TextChangedEventHandler TextChanged;

        /// <summary>
        /// Same local-copy pattern as OnScreenFormatting.
        /// </summary>
        public void OnTextChanged(EventArgs e)
        {
            if (TextChanged != null)
            {
                TextChangedEventHandler handler;
                lock (TextChanged)
                {
                    handler = TextChanged;
                }

                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        /// <summary>
        /// Shared by every DrawString call and by SetCharacterSize: NoWrap keeps a line on one row
        /// and MeasureTrailingSpaces makes spaces count in the width, which the
        /// column-times-charWidth placement of segments, cursor and selection depends on.
        /// </summary>
        StringFormat sf = new StringFormat { FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip };

        /// <summary>
        /// True only inside cursorTimer_Tick around its synchronous Update, telling OnPaint to skip
        /// text, backgrounds and selection and redraw just the cursor.
        /// </summary>
        private bool drawOnlyCursor = false;

        /// <summary>
        /// Background for lines at odd zero-based indices, that is the second, fourth and so on
        /// shown line, while DistinguishEvenLines is set.
        /// </summary>
        private Brush evenLineBrush = new SolidBrush(Color.FromArgb(235, 235, 235));
        /// <summary>
        /// Translucent tint, alpha 40 of 255, laid over the whole row that holds the cursor.
        /// </summary>
        private Brush currentLineBrush = new SolidBrush(Color.FromArgb(40, Color.DodgerBlue));
        private Brush lineNumberBrush = new SolidBrush(Color.DodgerBlue);
        /// <summary>
        /// Last rectangle computed by DrawCursor; the blink timer invalidates only this area.
        /// </summary>
        private Rectangle cursorBounds;

        private string lineChar = Environment.NewLine;

        /// <summary>
        /// Flipped on every timer tick; blink repaints draw the cursor only while it is false,
        /// whereas full repaints draw it regardless.
        /// </summary>
        private Boolean cursorBlink = true;
        private Boolean distinguishEvenLines = false;
        private Boolean displayLineNumbers = false;
        /// <summary>
        /// Width of the numbering column in characters; OnPaint shifts the text right by this many
        /// charWidth units while DisplayLineNumbers is set.
        /// </summary>
        private int lineNumberColumnSize = 6;

        /// <summary>
        /// The setter does not repaint, so the change shows on the next paint.
        /// </summary>
        public bool DistinguishEvenLines
        {
            get { return distinguishEvenLines; }
            set { distinguishEvenLines = value; }
        }

        public bool DisplayLineNumbers
        {
            get { return displayLineNumbers; }
            // The numbering column narrows the text area, so the scrollbar ranges are recomputed
            // at once.
            set { displayLineNumbers = value; UpdateScrollbars(); }
        }

        /// <summary>
        /// Unlike DisplayLineNumbers, this setter neither recomputes scrollbars nor repaints.
        /// </summary>
        public int LineNumberColumnSize
        {
            get { return lineNumberColumnSize; }
            set { lineNumberColumnSize = value; }
        }

        /// <summary>
        /// The document, one string per line without break characters. BindText and Delete both
        /// leave at least one entry, which the many direct lines[...] indexings in this class rely
        /// on.
        /// </summary>
        private List<string> lines = new List<string>();
        /// <summary>
        /// Format per line index, read only by OnPaint; while keywords exist ApplyAutoFormat
        /// replaces it for the visible window on every full repaint.
        /// </summary>
        Dictionary<int, LineFormat> formats = new Dictionary<int, LineFormat>();
        /// <summary>
        /// Regular expression source mapped to the format its matches get; a non-empty dictionary
        /// switches repainting to built-in highlighting.
        /// </summary>
        Dictionary<string, TextFormat> keywords = new Dictionary<string, TextFormat>();
        /// <summary>
        /// Dirty flag for textColumns: edits set it, and UpdateTextColumns rescans all lines only
        /// while it is set.
        /// </summary>
        private Boolean needsToBeUpdatedTextColumns = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ReadOnlyCollection<string> Lines
        {
            // List.AsReadOnly wraps the live list without copying, so the view follows later edits
            // until BindText swaps in a new list instance.
            get { return lines.AsReadOnly(); }
        }

        /// <summary>
        /// Index of the top visible line; the scrollbar handlers keep it equal to
        /// verticalScrollBar.Value.
        /// </summary>
        private int firstLine = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int FirstLine
        {
            get { return firstLine; }
            set { firstLine = value; }
        }

        /// <summary>
        /// Index of the last line painted, inclusive, held at or below lines.Count - 1.
        /// </summary>
        private int lastLine = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int LastLine
        {
            get { return lastLine; }
            set { lastLine = value; }
        }


        /// <summary>
        /// First character column painted; lines no longer than this draw no text.
        /// </summary>
        private int firstCol = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int FirstCol
        {
            get { return firstCol; }
            set { firstCol = value; }
        }

        /// <summary>
        /// Exclusive column bound for painted text, kept at firstCol plus the visible column count
        /// plus 2 so characters cut by the right edge still appear.
        /// </summary>
        private int lastCol = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int LastCol
        {
            get { return lastCol; }
            set { lastCol = value; }
        }

        /// <summary>
        /// The smaller line index of the two ends.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionStartRow
        {
            get { return Math.Min(selectionFromLine, selectionToLine); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionStartCol
        {
            get { return Math.Min(selectionFromCol, selectionToCol); }
        }

        /// <summary>
        /// Number of line boundaries between the two ends; 0 for a selection within one line.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionLengthRow
        {
            get { return Math.Abs(selectionToLine - selectionFromLine); }
        }

        /// <summary>
        /// Column difference taken without regard to the lines, so it is only a character count
        /// when both ends share a line.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionLengthCol
        {
            get { return Math.Abs(selectionToCol - selectionFromCol); }
        }

        /// <summary>
        /// The anchor end, which stays put while Shift extends the selection; the setter stores the
        /// value without clamping it to the text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TextPosition SelectionFrom
        {
            get
            {
                return new TextPosition(selectionFromCol, selectionFromLine);
            }
            set
            {
                SelectionFromCol = value.Column;
                selectionFromLine = value.Line;
            }
        }

        /// <summary>
        /// The moving end, where the cursor is drawn and where key and mouse movement act; stored
        /// without clamping.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TextPosition SelectionTo
        {
            get
            {
                return new TextPosition(selectionToCol, selectionToLine);
            }
            set
            {
                selectionToCol = value.Column;
                selectionToLine = value.Line;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TextPosition SelectionStart
        {
            get
            {
                if (selectionFromLine < selectionToLine)
                {
                    return new TextPosition(selectionFromCol, selectionFromLine);
                }
                else if (selectionFromLine > selectionToLine)
                {
                    return new TextPosition(selectionToCol, selectionToLine);
                }
                else if (selectionFromCol < selectionToCol)
                {
                    return new TextPosition(selectionFromCol, selectionFromLine);
                }
                else
                {
                    return new TextPosition(selectionToCol, selectionToLine);
                }
            }
        }

        /// <summary>
        /// Mirror of SelectionStart; when both ends coincide it returns the to end, which is the
        /// same position.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TextPosition SelectionEnd
        {
            get
            {
                if (selectionFromLine > selectionToLine)
                {
                    return new TextPosition(selectionFromCol, selectionFromLine);
                }
                else if (selectionFromLine < selectionToLine)
                {
                    return new TextPosition(selectionToCol, selectionToLine);
                }
                else if (selectionFromCol > selectionToCol)
                {
                    return new TextPosition(selectionFromCol, selectionFromLine);
                }
                else
                {
                    return new TextPosition(selectionToCol, selectionToLine);
                }
            }
        }

        /// <summary>
        /// The four fields below hold both selection ends as zero-based line and column indices; a
        /// column equal to the line's length means the place after its last character.
        /// </summary>
        private int selectionFromLine = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionFromLine
        {
            get { return selectionFromLine; }
            set { selectionFromLine = value; }
        }

        private int selectionFromCol = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionFromCol
        {
            get { return selectionFromCol; }
            set { selectionFromCol = value; }
        }

        private int selectionToLine = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionToLine
        {
            get { return selectionToLine; }
            set { selectionToLine = value; }
        }

        private int selectionToCol = 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionToCol
        {
            get { return selectionToCol; }
            set { selectionToCol = value; }
        }

        /// <summary>
        /// Pixel height of a row, taken from Font.Height; a row is drawn at its index minus
        /// firstLine times this value, and UpdateScrollbars returns early while it is 0.
        /// </summary>
        private int lineHeight;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int LineHeight
        {
            get { return lineHeight; }
            set { lineHeight = value; }
        }

        /// <summary>
        /// Measured width of "A" in the current font; every conversion between columns and pixels
        /// assumes all characters share this width.
        /// </summary>
        private float charWidth;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public float CharWidth
        {
            get { return charWidth; }
            set { charWidth = value; }
        }

        /// <summary>
        /// X is the left inset of the text, recomputed on each full repaint as the numbering column
        /// width or 0; Y is read in places but never assigned, so it stays 0.
        /// </summary>
        private PointF offset = new PointF();

        /// <summary>
        /// The getter joins the lines with Environment.NewLine; the setter replaces the whole
        /// document, drops the undo history and puts an empty selection at the start.
        /// </summary>
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return GetText();
            }
            set
            {
                // Assigning the text already shown does nothing, so history, selection and scroll
                // position survive a redundant assignment.
                if (value != GetText())
                {
                    BindText(value);
                    // A fresh command stack means undo cannot step back past the assignment into
                    // the replaced text.
                    this.commands = new Common.Commands.CommandStack();
                    OnTextChanged(EventArgs.Empty);

                    // Setting Value to 0 scrolls to the top through
                    // verticalScrollBar_ValueChanged; with PreserveOffset the current top line
                    // stays.
                    if (!PreserveOffset)
                        verticalScrollBar.Value = 0;
                    selectionFromCol = 0;
                    selectionToCol = 0;
                    selectionFromLine = 0;
                    selectionToLine = 0;
                    // Recomputes the visible window for the selection that was just reset to the
                    // start.
                    UpdateFirstAndLastLine();

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Length of the longest line, cached behind needsToBeUpdatedTextColumns and used as the
        /// horizontal scrollbar maximum.
        /// </summary>
        private int textColumns = 0;
        /// <summary>
        /// Undo and redo history; InsertCharacter reads the command at the front of its UndoStack
        /// to decide whether to extend it instead of adding a new one.
        /// </summary>
        private Common.Commands.CommandStack commands = new Common.Commands.CommandStack();

        /// <summary>When set, the text can be read, selected and copied but not changed.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>When set, assigning a new text keeps the scroll position.</summary>
        public bool PreserveOffset { get; set; }

        /// <summary>Shown greyed while the editor holds no text.</summary>
        public string EmptyContentPlaceholderText { get; set; }

        public bool SearchMatchCase { get; set; }

        public bool SearchMatchWholeWord { get; set; }

        /// <summary>Raised before the editor handles a command key; a handler that sets Handled takes the key.</summary>
        public event KeyEventHandler PreProcessCmdKey;

        /// <summary>Keys that only move, select or copy, allowed while the editor is read-only.</summary>
        private static bool IsReadOnlyKey(Keys keyData)
        {
            // Movement keys are tested on the key code alone, so Shift+Left or Ctrl+End pass,
            // while C, A and Insert pass only with Control held: Ctrl+C passes, Ctrl+V does not.
            var key = keyData & Keys.KeyCode;
            return key is Keys.Left or Keys.Right or Keys.Up or Keys.Down or Keys.Home or Keys.End or Keys.PageUp or Keys.PageDown
                || (keyData & Keys.Control) == Keys.Control && key is Keys.C or Keys.A or Keys.Insert;
        }

        /// <summary>Up to count characters before the cursor.</summary>
        public string GetPreceedingText(int count)
        {
            var cursor = new TextPosition(selectionToCol, selectionToLine);
            return SubString(ApplyStep(cursor, -count), cursor);
        }

        /// <summary>The cursor's bounds in client coordinates.</summary>
        public Rectangle GetCursorBounds() => cursorBounds;

        /// <summary>Selects length characters from position, counting each line break as newLineLength characters.</summary>
        public void SetSelection(int position, int length, int newLineLength)
        {
            // Both ends are converted from flat character offsets; callers pick newLineLength to
            // match how their offsets count a line break.
            SetSelectionFrom(OffsetToPosition(position, newLineLength));
            SetSelectionTo(OffsetToPosition(position + length, newLineLength));
            Invalidate();
        }

        private TextPosition OffsetToPosition(int offset, int newLineLength)
        {
            int line = 0;
            while (line < lines.Count - 1 && offset > lines[line].Length)
            {
                offset -= lines[line].Length + newLineLength;
                line++;
            }
            return AdjustPosition(new TextPosition(Math.Max(0, offset), line));
        }

        /// <summary>The lines the selection touches, or the cursor's line.</summary>
        public List<string> GetSelectedLines()
        {
            // Both ends are clamped to the list bounds; an empty selection yields the single line
            // holding the cursor.
            int from = Math.Max(0, Math.Min(selectionFromLine, selectionToLine)), to = Math.Min(lines.Count - 1, Math.Max(selectionFromLine, selectionToLine));
            return lines.Skip(from).Take(to - from + 1).ToList();
        }

        /// <summary>Widens the selection to the whole lines it touches.</summary>
        public void SelectWholeLines()
        {
            // The anchor moves to column 0 of the upper line and the cursor to the end of the
            // lower one, so the result runs forward even when the selection ran backward.
            int from = Math.Min(selectionFromLine, selectionToLine), to = Math.Max(selectionFromLine, selectionToLine);
            SetSelectionFrom(new TextPosition(0, from));
            SetSelectionTo(new TextPosition(lines[to].Length, to));
            Invalidate();
        }

        /// <summary>
        /// Stored by the command stack; InsertCharacter sets it itself when it extends a command
        /// without executing one.
        /// </summary>
        public bool WasChanged
        {
            get { return this.commands.WasChanged; }
            set { this.commands.WasChanged = value; }
        }

        /// <summary>
        /// Keys are regular expression source, not plain words: ApplyAutoFormat splices them
        /// unescaped into one pattern.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Dictionary<string, TextFormat> Keywords
        {
            get { return this.keywords; }
            set { this.keywords = value; }
        }

        /// <summary>
        /// The Tab key takes the anchor column modulo this value and Paste replaces each tab with
        /// this many spaces, so it must be greater than 0.
        /// </summary>
        private int spacesPerTab = 4;

        public int SpacesPerTab
        {
            get { return spacesPerTab; }
            set { spacesPerTab = value; }
        }

        private IContainer components;
        private VScrollBar verticalScrollBar;
        private HScrollBar horizontalScrollBar;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem showLineNumbersToolStripMenuItem;
        /// <summary>
        /// Blink timer; the Enter handler starts it and the Leave handler stops it.
        /// </summary>
        private Timer cursorTimer;

        /// <summary>
        /// InitializeComponent must run first, since Initialize uses the context menu and the
        /// scrollbars it creates.
        /// </summary>
        public CodeEditor()
        {
            InitializeComponent();
            Initialize();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyLocalization();
        }

        /// <summary>
        /// Font metrics are measured before BindText because the window and scrollbar updates that
        /// BindText triggers divide by charWidth and lineHeight.
        /// </summary>
        private void Initialize()
        {
            // Keeps the menu's own renderer when no application default is set.
            contextMenuStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer ?? contextMenuStrip.Renderer;
            SetCharacterSize();
            BindText("");
            UpdateFirstAndLastLine();
        }

        /// <summary>
        /// Measures one "A" on a throwaway 1×1 bitmap, using a copy of sf with a measurable range
        /// over that character, and takes the range's bounds width as charWidth; OnFontChanged
        /// calls this again.
        /// </summary>
        private void SetCharacterSize()
        {
            Bitmap tmpBM = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(tmpBM);

            StringFormat format = new StringFormat(sf);
            CharacterRange[] ranges = { new CharacterRange(0, 1) };
            format.SetMeasurableCharacterRanges(ranges);
            charWidth = g.MeasureCharacterRanges("A", this.Font, new RectangleF(0, 0, 1000, 1000), format)[0].GetBounds(g).Width;
            lineHeight = this.Font.Height;

            tmpBM.Dispose();
            g.Dispose();
        }

        // binds the text and replaces Environment.NewLine
        private void BindText(string text)
        {
            // Splits only on Environment.NewLine, so a lone line feed stays inside a line. When
            // the loop ends line_end is -1, so the tail after the last break, possibly empty, is
            // always added: "a\r\nb" gives ["a","b"], "a\r\n" gives ["a",""] and "" gives [""].
            // The new list replaces the field's instance, so a view taken from Lines earlier keeps
            // wrapping the old, cleared list.
            lines.Clear();
            lines = new List<string>();

            int line_start = 0;
            int line_end = -1;
            while ((line_end = text.IndexOf(Environment.NewLine, line_end + 1)) != -1)
            {
                string line = text.Substring(line_start, line_end - line_start);
                lines.Add(line);
                line_start = line_end + Environment.NewLine.Length;
            }

            if (line_start != line_end)
            {
                string line = text.Substring(line_start);
                lines.Add(line);
            }

            // The longest line must be known before the window and scrollbars are recomputed,
            // because UpdateScrollbars sizes the horizontal bar from textColumns.
            needsToBeUpdatedTextColumns = true;
            UpdateTextColumns();
            UpdateFirstAndLastColumn();
            UpdateFirstAndLastLine();
            Invalidate();
        }

        /// <summary>
        /// Recomputes only the right bound after firstCol was set from the horizontal scrollbar;
        /// with no lines it resets the line window instead.
        /// </summary>
        private void UpdateLastCol()
        {
            if (lines.Count > 0)
            {
                // None while the control has no width yet, so lastCol never falls below firstCol.
                int visibleColumnsCount = Math.Max(0, (int)Math.Floor((ClientSize.Width - verticalScrollBar.Width - (int)offset.X) / charWidth));
                // The extra 2 columns let characters cut off at the right edge still be drawn.
                lastCol = firstCol + visibleColumnsCount + 2;
            }
            else
            {
                firstLine = 0;
                lastLine = 0;
            }
        }

        /// <summary>
        /// Scrolls horizontally just enough to keep the cursor column in view. Example with 40
        /// visible columns, firstCol 0 and lastCol 42: moving the cursor to column 45, past lastCol
        /// - 3, sets firstCol to 45 - 40 + 1 = 6 and lastCol to 6 + 40 + 2 = 48. A cursor left of
        /// firstCol becomes the new firstCol.
        /// </summary>
        private void UpdateFirstAndLastColumn()
        {
            if (lines.Count > 0)
            {
                // offset.X holds the numbering column width from the last full repaint, so that
                // column is excluded from the usable width here.
                int visibleColumnsCount = Math.Max(0, (int)Math.Floor((ClientSize.Width - verticalScrollBar.Width - (int)offset.X) / charWidth));

                if (selectionToCol < firstCol)
                {
                    firstCol = selectionToCol;
                }
                else if (selectionToCol > lastCol - 3)
                {
                    lastCol = selectionToCol;
                    firstCol = Math.Max(lastCol - visibleColumnsCount + 1, 0);
                }
                lastCol = firstCol + visibleColumnsCount + 2;
            }
            else
            {
                firstLine = 0;
                lastLine = 0;
            }
        }

        /// <summary>
        /// Recomputes only lastLine after firstLine was taken from the vertical scrollbar; Floor
        /// counts only fully visible rows, capped at the line count.
        /// </summary>
        private void UpdateLastLine()
        {
            if (lines.Count > 0)
            {
                int visibleLinesCount = Math.Min((int)Math.Floor((float)(ClientSize.Height - horizontalScrollBar.Height) / lineHeight), lines.Count);
                lastLine = Math.Min(firstLine + visibleLinesCount, lines.Count - 1);
            }
            else
            {
                firstLine = 0;
                lastLine = 0;
            }
        }

        private void UpdateFirstAndLastLine()
        {
            if (lines.Count > 0)
            {
                int visibleLinesCount = (int)Math.Ceiling((float)(ClientSize.Height - horizontalScrollBar.Height) / lineHeight);

                lastLine = Math.Min(firstLine + visibleLinesCount - 1, lines.Count - 1);

                if (selectionToLine < firstLine)
                {
                    firstLine = selectionToLine;
                }
                else if (selectionToLine >= lastLine && firstLine != lastLine && selectionToLine > visibleLinesCount - 2)
                {
                    lastLine = selectionToLine;
                    firstLine = Math.Max(lastLine - visibleLinesCount + 2, 0);
                }
                lastLine = Math.Min(firstLine + visibleLinesCount, lines.Count - 1);
            }
            else
            {
                firstLine = 0;
                lastLine = 0;
            }

            UpdateScrollbars();
        }


        // updates scrollbars based on current size of control and number of text lines
        private void UpdateScrollbars()
        {
            // Nothing can be sized before the font has been measured or while there are no lines.
            if (lineHeight == 0)
                return;
            if (lines.Count == 0)
                return;

            // A 10 pixel margin is taken off the height and Ceiling counts a partly visible row.
            // The bar shows once lines.Count exceeds visibleLinesCount - 2; with 20 rows it
            // appears from 19 lines.
            int visibleLinesCount = (int)Math.Ceiling((float)(ClientSize.Height - horizontalScrollBar.Height - 10) / lineHeight);

            if (lines.Count - visibleLinesCount + 2 > 0)
            {
                // With Maximum at the line count and LargeChange at the visible rows, the largest
                // value a user can scroll to is Maximum - LargeChange + 1; 100 lines and 20 rows
                // give 81.
                verticalScrollBar.Maximum = lines.Count;
                verticalScrollBar.LargeChange = Math.Max(visibleLinesCount, 0);
                verticalScrollBar.Visible = true;
            }
            else
            {
                // Hiding also resets Value to 0, which through verticalScrollBar_ValueChanged puts
                // firstLine back to 0.
                verticalScrollBar.Value = 0;
                verticalScrollBar.Maximum = 0;
                verticalScrollBar.Visible = false;
            }

            UpdateTextColumns();

            // The numbering column takes its width from the area available for text columns.
            float lineNumberWidth = displayLineNumbers ? lineNumberColumnSize * charWidth : 0;

            int visibleColumnCount = (int)Math.Ceiling((float)(ClientSize.Width - verticalScrollBar.Width - 10 - lineNumberWidth) / charWidth);

            // Shown only when the longest line exceeds the visible columns; 80 visible columns and
            // a 120 character line give Maximum 120 and LargeChange 80.
            if (textColumns - visibleColumnCount > 0)
            {
                horizontalScrollBar.Maximum = textColumns;
                horizontalScrollBar.LargeChange = Math.Max(visibleColumnCount, 0);
                horizontalScrollBar.Visible = true;
            }
            else
            {
                horizontalScrollBar.Value = 0;
                horizontalScrollBar.Maximum = 0;
                horizontalScrollBar.Visible = false;
            }

            // A single visible bar docks to its edge and spans it fully; otherwise both bars are
            // placed by hand so each stops short of the other at the lower right corner.
            if (horizontalScrollBar.Visible && !verticalScrollBar.Visible)
            {
                horizontalScrollBar.Dock = DockStyle.Bottom;
            }
            else if (!horizontalScrollBar.Visible && verticalScrollBar.Visible)
            {
                verticalScrollBar.Dock = DockStyle.Right;
            }
            else
            {
                horizontalScrollBar.Dock = DockStyle.None;
                horizontalScrollBar.Bounds = new Rectangle(0, ClientSize.Height - horizontalScrollBar.Height, ClientSize.Width - verticalScrollBar.Width, horizontalScrollBar.Height);
                horizontalScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                verticalScrollBar.Dock = DockStyle.None;
                verticalScrollBar.Bounds = new Rectangle(ClientSize.Width - verticalScrollBar.Width, 0, verticalScrollBar.Width, ClientSize.Height - horizontalScrollBar.Height);
                verticalScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Rescans every line only when an edit or BindText set the dirty flag, then clears it so
        /// later calls reuse the cached maximum.
        /// </summary>
        private void UpdateTextColumns()
        {
            if (needsToBeUpdatedTextColumns)
            {
                textColumns = 0;
                foreach (string text in lines)
                {
                    textColumns = Math.Max(textColumns, text.Length);
                }
                needsToBeUpdatedTextColumns = false;
            }
        }

        /// <summary>
        /// The preceding mouse down has already moved the cursor to the clicked spot, so the word
        /// is taken around that position.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            SelectWord(SelectionTo);
            Invalidate();
        }

        /// <summary>
        /// A left click moves the cursor; the anchor follows unless Shift is held, in which case
        /// the selection is extended from the old anchor.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                TextPosition position = GetAdjustedIndexAt(e.Location);
                SetSelectionTo(position);

                if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                {
                    SetSelectionFrom(position);
                }
                Invalidate();
            }
        }

        /// <summary>
        /// No clamping here; callers pass positions already fitted to the text.
        /// </summary>
        private void SetSelectionTo(TextPosition newPosition)
        {
            selectionToCol = newPosition.Column;
            selectionToLine = newPosition.Line;
        }

        private void SetSelectionFrom(TextPosition newPosition)
        {
            selectionFromCol = newPosition.Column;
            selectionFromLine = newPosition.Line;
        }

        /// <summary>
        /// Dragging with the left button moves only the cursor end. GetIndexAt yields lines past
        /// the window when the pointer leaves the text area, so AdjustView scrolls, and Update
        /// paints at once instead of waiting for the message queue.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
           
            if (e.Button == MouseButtons.Left)
            {
                TextPosition position = GetAdjustedIndexAt(e.Location);                
                SetSelectionTo(position);
               
                AdjustView();
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Full repaints draw, in order, row backgrounds, the cursor row tint, numbers, text, the
        /// numbering separator and the selection, and then the cursor; blink repaints with
        /// drawOnlyCursor set go straight to the cursor. The placeholder is drawn last whenever
        /// every line is empty.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (lines.Count > 0)
            {
                Graphics g = e.Graphics;
                if (!drawOnlyCursor)
                {
                    // Formats are rebuilt first so they match the window that is about to be
                    // drawn.
                    FormatText();

                    // Cursor-only repaints skip this block and so reuse the inset from the last
                    // full repaint.
                    offset.X = 0;
                    var lineNumberPos = 0;

                    if (displayLineNumbers)
                    {
                        offset.X += lineNumberColumnSize * charWidth;
                        lineNumberPos = (int)offset.X;
                    }

                    for (int i = firstLine; i <= lastLine; i++)
                    {
                        // Rows are positioned relative to firstLine, so row 0 of the control shows
                        // line firstLine.
                        int y = (i - firstLine) * lineHeight;
                        if (distinguishEvenLines && i % 2 == 1)
                        {
                            g.FillRectangle(evenLineBrush, new Rectangle(0, y, Width, lineHeight));
                        }
                        // Drawn after the alternate row fill so its tint lies over it.
                        if (i == selectionToLine)
                        {
                            g.FillRectangle(currentLineBrush, new Rectangle(0, y, Width, lineHeight));
                        }
                        if (displayLineNumbers)
                        {
                            // ResetClip undoes the previous row's exclusion so the number can be
                            // drawn; excluding its rectangle afterwards keeps this row's formatted
                            // segments that begin before firstCol, and so start left of offset.X,
                            // from painting over it.
                            g.ResetClip();
                            var lineNumberRect = new Rectangle(0, y, (int)(charWidth * 6), lineHeight);
                            g.DrawString((i + 1).ToString(), Font, lineNumberBrush, lineNumberRect, sf);
                            g.ExcludeClip(lineNumberRect);
                        }

                        // A line no longer than firstCol is scrolled out horizontally and draws no
                        // text.
                        if (firstCol < lines[i].Length)
                        {
                            if (formats.ContainsKey(i) && formats[i].Formats.Count > 0)
                            {
                                DrawFormattedLine(g, i);
                            }
                            else
                            {
                                Brush brush = Brushes.Black;
                                // Draws at most lastCol - firstCol characters from firstCol: a 50
                                // character line with firstCol 10 and lastCol 52 takes Min(42, 40)
                                // = 40 characters.
                                g.DrawString(lines[i].Substring(firstCol, Math.Min(lastCol - firstCol, lines[i].Length - firstCol)), Font, brush, new PointF(offset.X, y), sf);
                            }
                        }
                    }

                    // Clears the accumulated exclusions so the separator and the selection can be
                    // drawn over the whole control.
                    g.ResetClip();
                    if (displayLineNumbers)
                    {
                        g.DrawLine(new Pen(Color.Gray), lineNumberPos, 0, lineNumberPos, Height);
                    }


                    // Drawn only for a non-empty selection and after the text, so it lies over it.
                    if (selectionFromLine != selectionToLine || selectionFromCol != selectionToCol)
                    {
                        DrawSelection(g);
                    }
                }

                DrawCursor(g);
            }
            // The placeholder starts 4 pixels right of the numbering column and 2 pixels down, and
            // shows while every line is empty.
            if (!string.IsNullOrEmpty(EmptyContentPlaceholderText) && lines.All(l => l.Length == 0))
                TextRenderer.DrawText(e.Graphics, EmptyContentPlaceholderText, Font,
                    new Point((displayLineNumbers ? lineNumberColumnSize * (int)CharWidth : 0) + 4, 2), SystemColors.GrayText);
        }

        /// <summary>
        /// Built-in keyword highlighting takes precedence; the event is raised only when no
        /// keywords are set.
        /// </summary>
        private void FormatText()
        {
            if (keywords.Count > 0)
            {
                ApplyAutoFormat();
            }
            else
            {
                OnScreenFormatting(new ScreenFormattingEventArgs(this));
            }
        }

        /// <summary>
        /// Cuts the line at every format boundary and draws each piece at its own column, in the
        /// format whose start index equals the piece's start or in black when none does. Because
        /// the pieces are contiguous from index 0, the running pos always equals each piece's start
        /// index in the line.
        /// </summary>
        private void DrawFormattedLine(Graphics g, int index)
        {
            TextFormat defaultFormat = new TextFormat(0, 0, Color.Black);
            LineFormat format = formats[index];
            string line = lines[index];

            List<int> positions = GetSplitPositions(format);
            List<string> text = Split(line, positions);

            int pos = 0;
            foreach (string segment in text)
            {
                // A piece is drawn when it ends after firstCol and starts before lastCol. Example
                // with firstCol 5: a piece at 3 of length 4 ends at 7, so it is drawn at offset.X
                // - 2 * charWidth with its first two characters left of the text area.
                if (pos + segment.Length > firstCol & pos < lastCol)
                {
                    float xPos = (pos - firstCol) * charWidth + offset.X;

                    TextFormat tmpFormat = defaultFormat;
                    if (format.Formats.ContainsKey(pos))
                    {
                        tmpFormat = format.Formats[pos];
                    }
                    Brush brush = new SolidBrush(tmpFormat.Color);

                    g.DrawString(segment, Font, brush, new PointF(xPos, (index - firstLine) * lineHeight), sf);
                }
                pos += segment.Length;
            }
        }

        /// <summary>
        /// Collects the start and end of every format; the HashSet drops duplicates so touching
        /// formats share one boundary. Formats at 0 length 3 and at 5 length 2 give [0, 3, 5, 7].
        /// </summary>
        private List<int> GetSplitPositions(LineFormat format)
        {
            HashSet<int> positions = new HashSet<int>();
            foreach (var linePart in format.Formats)
            {
                if (!positions.Contains(linePart.Value.Index))
                {
                    positions.Add(linePart.Value.Index);
                }
                positions.Add(linePart.Value.Index + linePart.Value.Length);
            }
            return positions.OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Cuts text at the sorted positions, which must not exceed its length; a position equal to
        /// the previous one adds no empty piece, and the rest after the last position is added.
        /// "abcdefghij" with [0, 3, 5, 7] gives "abc", "de", "fg", "hij".
        /// </summary>
        List<string> Split(string text, List<int> positions)
        {
            List<string> split = new List<string>();
            int lastPosition = 0;

            foreach (int position in positions)
            {
                if (position != lastPosition)
                {
                    split.Add(text.Substring(lastPosition, position - lastPosition));
                }
                lastPosition = position;
            }

            if (text.Length != lastPosition)
            {
                split.Add(text.Substring(lastPosition, text.Length - lastPosition));
            }

            return split;
        }

        /// <summary>
        /// Highlights the visible rows between the ordered ends: the first row starts at the start
        /// column, the last row ends at the end column, and rows in between run from the text start
        /// to the control's right edge. Borders then outline the shape of the whole region.
        /// </summary>
        private void DrawSelection(Graphics g)
        {
            TextPosition start = SelectionStart;
            TextPosition end = SelectionEnd;
            int firstHighlightedRow = Math.Max(firstLine, start.Line);
            int lastHighlightedRow = Math.Min(lastLine, end.Line);

            Brush brush;
            if (this.Focused)
            {
                brush = new SolidBrush(ApplicationRenderer.BasicStyle.TextHighlightColor);
            }
            else
            {
                brush = new SolidBrush(ApplicationRenderer.BasicStyle.InactiveTextHighlightColor);
            }

            Pen borderPen;

            if (this.Focused)
            {
                borderPen = new Pen(ApplicationRenderer.BasicStyle.TextHighlightBorderColor, 1);
            }
            else
            {
                borderPen = new Pen(ApplicationRenderer.BasicStyle.InactiveTextHighlightBorderColor, 1);
            }

            for (int l = firstHighlightedRow; l <= lastHighlightedRow; l++)
            {
                // Middle rows span from the text inset to the full width.
                int leftBorderX = (int)offset.X;
                int rightBorderX = Width;

                if (l == start.Line)
                {
                    // Ceiling on the pixel position matches DrawCursor, so selection edges and the
                    // cursor line up.
                    leftBorderX = (int)(Math.Ceiling((start.Column - firstCol) * charWidth) + offset.X);
                }
                if (l == end.Line)
                {
                    rightBorderX = (int)(Math.Ceiling((end.Column - firstCol) * charWidth) + offset.X);
                }

                int y = (l - firstLine) * lineHeight;

                //draw highlighting
                g.FillRectangle(brush, new Rectangle(leftBorderX, y, rightBorderX - leftBorderX, lineHeight));

                //draw borders
                if (l == start.Line)
                {
                    g.DrawLine(borderPen, leftBorderX, y, rightBorderX, y);
                    if (start.Line != end.Line)
                    {
                        // On a multi-line selection this draws the bottom border of the first row
                        // left of its start, where the next row extends further left.
                        g.DrawLine(borderPen, offset.X, y + lineHeight, leftBorderX, y + lineHeight);
                    }
                }
                else if (l == end.Line)
                {
                    g.DrawLine(borderPen, leftBorderX, y + lineHeight, rightBorderX, y + lineHeight);
                    if (start.Line != end.Line)
                    {
                        // The top border of the last row right of its end, where the row above
                        // extends further right.
                        g.DrawLine(borderPen, rightBorderX, y, Width, y);
                    }
                }

                // Both vertical sides of every highlighted row.
                g.DrawLine(borderPen, leftBorderX, y, leftBorderX, y + lineHeight);
                g.DrawLine(borderPen, rightBorderX, y, rightBorderX, y + lineHeight);
            }

            brush.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// Places the cursor at the cursor end with the same Ceiling rounding as DrawSelection:
        /// with charWidth 7.2 and the cursor 3 columns past firstCol, x is 22 plus offset.X.
        /// </summary>
        private void DrawCursor(Graphics g)
        {
            int selRow = selectionToLine;

            int x = (int)(Math.Ceiling((selectionToCol - firstCol) * charWidth) + offset.X);
            int y = (int)((selRow - firstLine) * lineHeight + offset.Y);

            if (this.Focused)
            {
                // Full repaints always draw it; blink repaints draw it only on ticks where
                // cursorBlink has turned false, so it alternates.
                if (!drawOnlyCursor || !cursorBlink)
                {
                    g.DrawLine(Pens.Black, x, y, x, y + lineHeight);
                }
            }

            // Stored even when unfocused or hidden, so the timer always invalidates the current
            // spot; the extra pixel of height covers the line's last pixel.
            cursorBounds = new Rectangle(x, y, 1, lineHeight + 1);
        }

        /// <summary>
        /// Converts a client point to a text position; the column is rounded to the nearest
        /// character boundary, so a click on the right half of a character lands after it. Example
        /// with charWidth 7 and no inset: x = 11 gives 11 / 7 = 1.57, column 2.
        /// </summary>
        private TextPosition GetIndexAt(Point location)
        {
            int columnIndex = (int)Math.Round((location.X - offset.X) / charWidth);
            int rowIndex = (int)Math.Floor((location.Y - offset.Y) / lineHeight);

            int numline = firstLine + rowIndex;
            int numcol = firstCol + columnIndex;

            if (numcol < 0)
            {
                numcol = 0;
            }
            if (numline < 0)
            {
                numline = 0;
            }

            // The line is clamped into the document, but the column may still exceed the line's
            // length; GetAdjustedIndexAt handles that.
            if (numline >= lines.Count)
            {
                numline = lines.Count - 1;
            }

            return new TextPosition(numcol, numline);
        }

        /// <summary>
        /// Clamps the column to the end of the clicked line, as mouse handlers need a valid
        /// insertion point.
        /// </summary>
        private TextPosition GetAdjustedIndexAt(Point location)
        {
            TextPosition position = GetIndexAt(location);
            if (position.Column > lines[position.Line].Length)
            {
                position.Column = lines[position.Line].Length;
            }
            return position;
        }

        /// <summary>
        /// Key handling runs in a fixed order: the PreProcessCmdKey hook, the read-only filter,
        /// then the shortcut and movement keys below. Each branch returns true to mark the key
        /// handled; printable characters are not handled here but arrive through OnKeyPress.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Runs before the read-only filter, so a handler can take any key even while the
            // editor is read-only.
            if (PreProcessCmdKey != null)
            {
                var args = new KeyEventArgs(keyData);
                PreProcessCmdKey(this, args);
                if (args.Handled)
                    return true;
            }
            // Returning true swallows keys that would change the text, so they reach neither the
            // branches below nor the base class.
            if (IsReadOnly && !IsReadOnlyKey(keyData))
                return true;
            // Read once for the arrow branches, whose exact tests list which modifier combinations
            // reach them.
            bool IsShiftPressed = (keyData & Keys.Shift) == Keys.Shift;
            bool HasControlBeenPressed = (keyData & Keys.Control) == Keys.Control;

            // Shortcuts compare the whole key data, so for example Ctrl+Shift+Z does not match and
            // goes to the base class.
            if (keyData == (Keys.Z | Keys.Control))
            {
                Undo();
                return true;
            }
            else if (keyData == (Keys.Y | Keys.Control))
            {
                Redo();
                return true;
            }
            else if (keyData == (Keys.A | Keys.Control))
            {
                SelectAll();
                return true;
            }
            else if (keyData == (Keys.C | Keys.Control))
            {
                Copy();
                return true;
            }
            else if (keyData == (Keys.V | Keys.Control))
            {
                Paste();
                return true;
            }
            else if (keyData == (Keys.X | Keys.Control))
            {
                Cut();
                return true;
            }
            else if (
                keyData == Keys.Left ||
                keyData == (Keys.Left | Keys.Shift) ||
                keyData == (Keys.Left | Keys.Control) ||
                keyData == (Keys.Left | Keys.Control | Keys.Shift))
            {
                if (!HasControlBeenPressed)
                {
                    selectionToCol--;
                }
                else
                {
                    SelectionTo = GetPreviousWordBeginning(SelectionTo);
                }
                AdjustSelectionTo();
                // Without Shift the anchor collapses onto the cursor, leaving an empty selection.
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (
                keyData == Keys.Right ||
                keyData == (Keys.Right | Keys.Shift) ||
                keyData == (Keys.Right | Keys.Control) ||
                keyData == (Keys.Right | Keys.Control | Keys.Shift))
            {
                if (!HasControlBeenPressed)
                {
                    selectionToCol++;
                }
                else
                {
                    SelectionTo = GetNextWordBeginning(SelectionTo);
                }
                AdjustSelectionTo();
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Up || keyData == (Keys.Up | Keys.Shift))
            {
                // AdjustOnlyColumn clamps the line into the document and the column to the new
                // line's length without wrapping; the column is not remembered, so column 10
                // moving up onto a 2 character line becomes column 2 and stays 2 on the lines
                // above.
                selectionToLine--;
                SelectionTo = AdjustOnlyColumn(SelectionTo);
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Down || keyData == (Keys.Down | Keys.Shift))
            {
                selectionToLine++;
                SelectionTo = AdjustOnlyColumn(SelectionTo);
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Next || keyData == (Keys.Next | Keys.Shift))
            {
                // Moves by the number of visible rows, at most the line count, and stops at the
                // last line.
                int visiableLineCount = Math.Min((int)Math.Ceiling((float)(ClientSize.Height - horizontalScrollBar.Height) / lineHeight), lines.Count);

                selectionToLine = Math.Min(selectionToLine + visiableLineCount, lines.Count - 1);

                SelectionTo = AdjustOnlyColumn(SelectionTo);
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Prior || keyData == (Keys.Prior | Keys.Shift))
            {
                int visiableLineCount = Math.Min((int)Math.Ceiling((float)(ClientSize.Height - horizontalScrollBar.Height) / lineHeight), lines.Count);

                selectionToLine = Math.Max(selectionToLine - visiableLineCount, 0);

                SelectionTo = AdjustOnlyColumn(SelectionTo);
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == (Keys.Home | Keys.Control) || keyData == (Keys.Home | Keys.Control | Keys.Shift))
            {
                // Ctrl+Home goes to the start of the document.
                selectionToCol = 0;
                selectionToLine = 0;
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Home || keyData == (Keys.Home | Keys.Shift))
            {
                selectionToCol = 0;
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == (Keys.End | Keys.Control) || keyData == (Keys.End | Keys.Control | Keys.Shift))
            {
                // Ctrl+End goes to the end of the last line.
                selectionToLine = lines.Count - 1;
                selectionToCol = lines[selectionToLine].Length;
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.End || keyData == (Keys.End | Keys.Shift))
            {
                selectionToCol = lines[selectionToLine].Length;
                if (!IsShiftPressed)
                {
                    selectionFromCol = selectionToCol;
                    selectionFromLine = selectionToLine;
                }
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Return)
            {
                // The line break is inserted through a command so that undo can remove it.
                InsertLineBreak();
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Delete)
            {
                // Ctrl+Delete passes true so Delete first stretches the selection to the next word
                // start.
                Delete(false);
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == (Keys.Delete | Keys.Control))
            {
                Delete(true);
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Back)
            {
                Backspace(false);
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == (Keys.Back | Keys.Control))
            {
                Backspace(true);
                AdjustView();
                Invalidate();
                return true;
            }
            else if (keyData == Keys.Tab)
            {
                // Pads to the next multiple of spacesPerTab counted from the anchor column: with 4
                // per tab, column 6 gets 2 spaces and column 8 gets 4.
                int spaceCount = spacesPerTab - (selectionFromCol % spacesPerTab);
                InsertText(new string(' ', spaceCount));
                AdjustView();
                Invalidate();
                return true;
            }
            // Keys not listed above go to the base class.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// At the end of any line but the last, the search moves to column 0 of the next line.
        /// Characters are sorted into letters and digits versus everything else; the first
        /// character whose class differs from the class at the cursor marks a change, and the first
        /// non-blank character from there on is returned. "int count = 0;" from column 0 gives 4,
        /// and "foo.bar" from column 0 gives 3 at the dot; with no change the line end is returned.
        /// </summary>
        private TextPosition GetNextWordBeginning(TextPosition position)
        {
            TextPosition newposition = new TextPosition(position);

            if (newposition.Column == lines[newposition.Line].Length && newposition.Line != lines.Count - 1)
            {
                newposition.Line++;
                newposition.Column = 0;
            }

            var line = lines[newposition.Line];
            if (line.Length == 0)
            {
                return newposition;
            }

            bool found = false;
            bool separatorPassed = false;
            // At the end of the last line this starts at its final character instead of past it.
            int initialLetter = Math.Min(newposition.Column, line.Length - 1);
            bool wasLetter = false;

            if (char.IsLetterOrDigit(line[initialLetter]))
            {
                wasLetter = true;
            }

            for (int i = initialLetter; i < line.Length; i++)
            {
                var c = line[i];

                // The character at the cursor itself falls into the branch below on the first pass
                // and is skipped, since its class is the starting class.
                if ((!char.IsLetterOrDigit(c) & wasLetter) || (char.IsLetterOrDigit(c) && !wasLetter))
                {
                    found = true;
                }
                else if (!separatorPassed)
                {
                    separatorPassed = true;
                    found = false;
                    continue;
                }

                // Whitespace after a class change does not end the search; the loop continues to
                // the next visible character.
                if (found && !char.IsWhiteSpace(c))
                {
                    return new TextPosition(i, newposition.Line);
                }
            }

            return new TextPosition(line.Length, newposition.Line);
        }

        /// <summary>
        /// From column 0 of any line but the first, the search moves to the end of the previous
        /// line. The class of the nearest non-blank character left of the cursor is taken, then the
        /// scan goes left and returns the column just after the first character of another class.
        /// In "int count", columns 9 and 5 both give 4, and column 4 gives 0.
        /// </summary>
        private TextPosition GetPreviousWordBeginning(TextPosition position)
        {
            TextPosition newposition = new TextPosition(position);

            if (newposition.Column == 0 && newposition.Line != 0)
            {
                newposition.Line--;
                newposition.Column = lines[newposition.Line].Length;
            }

            var line = lines[newposition.Line];
            if (line.Length == 0)
            {
                return newposition;
            }

            // The character just left of the cursor; on an empty-prefix position at the document
            // start this is -1 and the scan below does not run, giving column 0.
            int initialLetter = Math.Min(newposition.Column - 1, line.Length - 1);
            bool wasLetter = false;

            int spaceIterator = initialLetter;

            // Blanks directly left of the cursor are passed over so the word before them sets the
            // class.
            while (spaceIterator >= 0 && char.IsWhiteSpace(line[spaceIterator]))
            {
                spaceIterator--;
            }

            if (spaceIterator >= 0 && char.IsLetterOrDigit(line[spaceIterator]))
            {
                wasLetter = true;
            }

            bool found = false;
            bool separatorPassed = false;

            // Starts one character further left than initialLetter; if that character shares the
            // starting class, the branch below skips it once.
            for (int i = initialLetter - 1; i >= 0; i--)
            {
                var c = line[i];

                if ((!char.IsLetterOrDigit(c) & wasLetter) || (char.IsLetterOrDigit(c) && !wasLetter))
                {
                    found = true;
                }
                else if (!separatorPassed)
                {
                    separatorPassed = true;
                    found = false;
                    continue;
                }

                // The returned column is one past the differing character, which is where the word
                // begins.
                if (found)
                {
                    return new TextPosition(i + 1, newposition.Line);
                }
            }

            return new TextPosition(0, newposition.Line);
        }

        /// <summary>
        /// Recomputes the window for the cursor, then mirrors it into the scrollbars; values above
        /// Maximum would make ScrollBar.Value throw, hence the clamping. The value change fires the
        /// ValueChanged handlers, which set the same firstLine and firstCol and recompute the last
        /// bounds.
        /// </summary>
        public void AdjustView()
        {
            UpdateFirstAndLastLine();
            UpdateFirstAndLastColumn();

            verticalScrollBar.Value = Math.Min(firstLine, verticalScrollBar.Maximum);
            horizontalScrollBar.Value = Math.Min(firstCol, horizontalScrollBar.Maximum);
        }

        /// <summary>
        /// The anchor goes to the document start and the cursor to the end of the last line; the
        /// view is not scrolled.
        /// </summary>
        public void SelectAll()
        {
            selectionFromCol = 0;
            selectionFromLine = 0;
            selectionToLine = lines.Count - 1;
            selectionToCol = lines[selectionToLine].Length;
            Invalidate();
        }

        /// <summary>
        /// Copies first, because Delete(false) runs a DeleteCommand on the same selection
        /// afterwards.
        /// </summary>
        public void Cut()
        {
            if (IsReadOnly)
                return;
            Copy();
            Delete(false);
            Invalidate();
        }

        public void Paste()
        {
            if (IsReadOnly)
                return;
            // Tabs become spaces so every character stays one grid column wide.
            string text = ReplaceTabsWithSpaces(Clipboard.GetText());
            InsertText(text);
            Invalidate();
        }

        private string ReplaceTabsWithSpaces(string text)
        {
            return text.Replace("\t", new string(' ', spacesPerTab));
        }

        public void Copy()
        {
            string text = GetSelectedText();
            // An empty selection leaves the clipboard as it was instead of clearing it.
            if (text.Length > 0)
            {
                Clipboard.Clear();
                Clipboard.SetText(text);
            }
        }

        /// <summary>
        /// Returns the text between the ordered ends, with Environment.NewLine between lines.
        /// </summary>
        public string GetSelectedText()
        {
            if (lines.Count == 0)
            {
                return "";
            }
            return SubString(SelectionStart, SelectionEnd);
        }

        /// <summary>
        /// The position of the unmatched opening bracket at or before from, scanning backward; with
        /// skipNested a closing bracket met on the way hides its own opening one. Null when none.
        /// </summary>
        public TextPosition? LastIndexOf(char open, char close, TextPosition from, bool skipNested)
        {
            // depth counts closing brackets passed that still wait for their opening one; it grows
            // only when skipNested is set.
            int depth = 0;
            for (int line = Math.Min(from.Line, lines.Count - 1); line >= 0; line--)
            {
                string text = lines[line];
                // On from's line the scan starts at from itself, clamped to the last character, so
                // a bracket at from is found; empty lines are skipped because the start column is
                // -1.
                for (int column = line == from.Line ? Math.Min(from.Column, text.Length - 1) : text.Length - 1; column >= 0; column--)
                {
                    // The post-decrement makes an opening bracket match only at depth 0 and
                    // otherwise use up one nested closing bracket: in "(a(b)c" scanned from the
                    // end with skipNested, ")" raises depth to 1, "(" at 2 brings it back to 0 and
                    // "(" at 0 is returned.
                    if (text[column] == close && skipNested)
                        depth++;
                    else if (text[column] == open && depth-- == 0)
                        return new TextPosition(column, line);
                }
            }
            return null;
        }

        /// <summary>
        /// The position of the unmatched closing bracket at or after from, scanning forward; with
        /// skipNested an opening bracket met on the way hides its own closing one. Null when none.
        /// </summary>
        public TextPosition? IndexOf(char close, char open, TextPosition from, bool skipNested)
        {
            // The forward mirror of LastIndexOf for brackets; depth counts opening brackets passed
            // that still wait for their closing one.
            int depth = 0;
            for (int line = Math.Max(from.Line, 0); line < lines.Count; line++)
            {
                string text = lines[line];
                // From's own line starts at from, inclusive; every later line starts at column 0.
                for (int column = line == from.Line ? Math.Max(from.Column, 0) : 0; column < text.Length; column++)
                {
                    // In "a(b)c)" from column 0 with skipNested, "(" raises depth to 1, ")" at 3
                    // lowers it to 0 and ")" at 5 is returned.
                    if (text[column] == open && skipNested)
                        depth++;
                    else if (text[column] == close && depth-- == 0)
                        return new TextPosition(column, line);
                }
            }
            return null;
        }

        /// <summary>The start of the last occurrence of the text that ends before from, or null.</summary>
        public TextPosition? LastIndexOf(string text, TextPosition from, bool ignoreCase)
        {
            // Comparison follows the current culture, with or without case; matches never span
            // lines.
            var comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            for (int line = Math.Min(from.Line, lines.Count - 1); line >= 0; line--)
            {
                // On from's line only the text before from.Column is searched, so a match there
                // ends at or before from: "abcabc" searched for "abc" from column 5 sees "abcab"
                // and returns column 0.
                string lineText = line == from.Line ? lines[line].Substring(0, Math.Min(Math.Max(from.Column, 0), lines[line].Length)) : lines[line];
                int index = lineText.LastIndexOf(text, comparison);
                if (index >= 0)
                    return new TextPosition(index, line);
            }
            return null;
        }

        public string SubString(TextPosition selStart, TextPosition selEnd)
        {
            if (selStart.Line != selEnd.Line)
            {
                // A start past the end of the last line has no text after it, whatever the end is.
                if (selStart.Line == lines.Count - 1 && selStart.Column >= lines[lines.Count - 1].Length)
                {
                    return "";
                }

                StringBuilder sb = new StringBuilder();

                // A start column at or past its line's end contributes only the line break.
                if (selStart.Column < lines[selStart.Line].Length)
                {
                    sb.AppendLine(lines[selStart.Line].Substring(selStart.Column));
                }
                else
                {
                    sb.AppendLine();
                }

                for (int i = selStart.Line + 1; i < selEnd.Line; i++)
                {
                    sb.AppendLine(lines[i]);
                }

                // An end line past the document adds nothing more; an end column past its line
                // takes the whole line.
                if (selEnd.Line < lines.Count)
                {
                    if (selEnd.Column > lines[selEnd.Line].Length)
                    {
                        sb.Append(lines[selEnd.Line]);
                    }
                    else
                    {
                        sb.Append(lines[selEnd.Line].Substring(0, selEnd.Column));
                    }
                }

                return sb.ToString();
            }
            else
            {
                // On one line, an end column past the line's length returns everything from the
                // start column to the line end.
                if (lines.Count > selStart.Line)
                {
                    if (selEnd.Column > lines[selStart.Line].Length)
                    {
                        return lines[selStart.Line].Substring(selStart.Column);
                    }
                    else
                    {
                        return lines[selStart.Line].Substring(selStart.Column, selEnd.Column - selStart.Column);
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Fits the cursor end to the text with AdjustPosition, wrapping overflowing columns onto
        /// neighbouring lines.
        /// </summary>
        private void AdjustSelectionTo()
        {
            TextPosition pos = AdjustPosition(SelectionTo);
            selectionToCol = pos.Column;
            selectionToLine = pos.Line;
        }

        /// <summary>
        /// Same fitting for the anchor end.
        /// </summary>
        private void AdjustSelectionFrom()
        {
            TextPosition pos = AdjustPosition(SelectionFrom);
            selectionFromCol = pos.Column;
            selectionFromLine = pos.Line;
        }

        /// <summary>
        /// Read-only mode returns before the base call, so KeyPress handlers are not raised either.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (IsReadOnly)
                return;
            base.OnKeyPress(e);

            // Control characters such as Enter, Tab and Backspace are handled in ProcessCmdKey
            // instead.
            if (!Char.IsControl(e.KeyChar))
            {
                InsertCharacter(e.KeyChar);
                Invalidate();
            }
        }

        public void InsertLineBreak()
        {
            commands.Execute(new Commands.InsertBreakLineCommand(this));
        }

        /// <summary>
        /// Typing is merged into the previous insert when possible: if the selection is empty and
        /// the command at the front of UndoStack is an InsertTextCommand shorter than 20 characters
        /// whose InsertedTextEnd is at the cursor, the character is appended to that command and
        /// inserted here directly. A run of typed characters thus fills one command up to 20
        /// characters before the next keystroke starts a new one.
        /// </summary>
        public void InsertCharacter(char ch)
        {
            if (Char.IsControl(ch))
            {
                return;
            }

            bool preventCreatingNewCommand = false;

            if (IsEmptySelection() && commands.UndoStack.Count > 0)
            {
                Common.Commands.Command lastCommand = commands.UndoStack.First.Value;

                if (lastCommand is Commands.InsertTextCommand)
                {
                    Commands.InsertTextCommand insertTextCommand = (Commands.InsertTextCommand)lastCommand;

                    // The command's recorded end must equal the cursor, so typing after a cursor
                    // move starts a new command.
                    if (insertTextCommand.TextToInsert.Length < 20 &&
                        insertTextCommand.InsertedTextEnd == this.SelectionFrom &&
                        this.SelectionTo == this.SelectionFrom)
                    {
                        insertTextCommand.TextToInsert += ch;
                        var insertedTextEnd = insertTextCommand.InsertedTextEnd;
                        insertedTextEnd.Column++;
                        insertTextCommand.InsertedTextEnd = insertedTextEnd;
                        preventCreatingNewCommand = true;
                        // No command is executed on this path, so the change flag is set here.
                        commands.WasChanged = true;
                    }
                }
            }

            if (preventCreatingNewCommand)
            {
                int line = selectionToLine;
                // A cursor on the line just past the end gets a fresh empty line to type into.
                if (line == lines.Count)
                {
                    lines.Add("");
                    UpdateFirstAndLastLine();
                }
                // The character goes in at the cursor column, and both ends advance by one on the
                // same line.
                lines[line] = lines[line].Insert(selectionToCol, ch.ToString());
                selectionToCol++;
                selectionFromCol = selectionToCol;
                OnTextChanged(EventArgs.Empty);
            }
            else
            {
                // Otherwise a new InsertTextCommand carries the character.
                InsertText(new string(ch, 1));
            }
            // Keeps the cursor in view after either path.
            AdjustView();
        }

        /// <summary>
        /// Runs an InsertTextCommand on the command stack and repaints.
        /// </summary>
        public void InsertText(string text)
        {
            commands.Execute(new Commands.InsertTextCommand(this, text));
            Invalidate();
        }

        /// <summary>
        /// Replaces a non-empty selection with the text and leaves an empty selection just after
        /// it. Multi-line text splits the cursor line: the part after the cursor is kept aside, the
        /// first piece is added at the cursor, the other pieces become new lines, and the kept part
        /// is appended to the last one. Example: line "abXY", cursor at column 2, text
        /// "1\r\n2\r\n3" gives "ab1", "2", "3XY" with the cursor at column 1 two lines down.
        /// </summary>
        internal void PerformInsert(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return;
            }

            // The selected text is removed first, and DeleteRange leaves both ends at the start of
            // the removed span, where the insert then happens.
            if (!IsEmptySelection())
            {
                DeleteRange();
            }

            needsToBeUpdatedTextColumns = true;

            int row = selectionToLine;

            // This local list of pieces shadows the field; the document is reached through
            // this.lines in this method.
            List<string> lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).ToList();

            if (lines.Count > 1)
            {
                // The tail after the cursor is saved before the line is cut at the cursor.
                string temp = this.lines[row].Substring(selectionToCol);
                if (selectionToCol < this.lines[row].Length)
                {
                    this.lines[row] = this.lines[row].Remove(selectionToCol);
                }
                this.lines[row] = this.lines[row].Insert(selectionToCol, lines[0]);
                lines.RemoveAt(0);

                // After RemoveAt, the pieces left here are the new lines that follow the cursor
                // line.
                this.lines.InsertRange(row + 1, lines);
                // Re-attaches the saved tail to the last inserted line.
                this.lines[row + lines.Count] += temp;

                // The cursor ends after the last piece, on the last inserted line.
                selectionToCol = lines[lines.Count - 1].Length;
                selectionToLine += lines.Count;
            }
            else
            {
                // A cursor at or past the line end appends instead, since Insert needs an index
                // within the string.
                if (selectionToCol < this.lines[row].Length)
                {
                    this.lines[row] = this.lines[row].Insert(selectionToCol, lines[0]);
                }
                else
                {
                    this.lines[row] += lines[0];
                }

                selectionToCol += lines[0].Length;
            }

            // The anchor collapses onto the cursor, leaving an empty selection after the inserted
            // text.
            selectionFromCol = selectionToCol;
            selectionFromLine = selectionToLine;
            OnTextChanged(EventArgs.Empty);
            AdjustView();
        }

        /// <summary>
        /// Removes the span between the ordered ends and collapses both ends onto its start.
        /// </summary>
        internal void DeleteRange()
        {
            Delete(SelectionStart, SelectionEnd);
            // SelectionStart is read again after the cursor end was moved; since that end now
            // equals the old start, it yields the same position for the anchor.
            SetSelectionTo(SelectionStart);
            SetSelectionFrom(SelectionStart);
        }

        /// <summary>
        /// With word set, the cursor end moves to the next word start measured from the anchor
        /// before the DeleteCommand runs on the selection.
        /// </summary>
        public void Delete(bool word)
        {
            if (word)
            {
                SelectionTo = GetNextWordBeginning(SelectionFrom);
            }

            commands.Execute(new Commands.DeleteCommand(this));
        }

        /// <summary>
        /// With word set, the anchor moves back to the previous word start before the
        /// BackspaceCommand runs.
        /// </summary>
        private void Backspace(bool word)
        {
            if (word)
            {
                SelectionFrom = GetPreviousWordBeginning(SelectionFrom);
            }

            commands.Execute(new Commands.BackspaceCommand(this));
        }

        /// <summary>
        /// Moves a position by step characters through the document, each line break counting as
        /// one, and fits the result with AdjustPosition.
        /// </summary>
        public TextPosition ApplyStep(TextPosition position, int step)
        {
            position.Column += step;
            return AdjustPosition(position);
        }

        /// <summary>
        /// Clamps the line into [0, lines.Count - 1] and then the column into [0, line length],
        /// never wrapping to another line; column 7 on a line of length 4 becomes 4.
        /// </summary>
        private TextPosition AdjustOnlyColumn(TextPosition position)
        {
            TextPosition newpos = new TextPosition(position.Column, position.Line);
            if (newpos.Line >= lines.Count)
            {
                newpos.Line = lines.Count - 1;
            }

            if (newpos.Line < 0)
            {
                newpos.Line = 0;
            }

            if (newpos.Column < 0)
            {
                newpos.Column = 0;
            }

            if (newpos.Column > lines[newpos.Line].Length)
            {
                newpos.Column = lines[newpos.Line].Length;
            }

            return newpos;
        }

        public TextPosition AdjustPosition(TextPosition position)
        {
            TextPosition newpos = new TextPosition(position.Column, position.Line);
            if (newpos.Line < 0)
            {
                newpos.Line = 0;
            }
            // Each step back adds the previous line's length plus one for its break until the
            // column is no longer negative.
            while (newpos.Column < 0)
            {
                newpos.Line--;
                if (newpos.Line >= 0)
                {
                    // A line index past the end is pulled back before it is used to read a length.
                    if (newpos.Line >= lines.Count)
                    {
                        newpos.Line = lines.Count - 1;
                    }
                    newpos.Column = lines[newpos.Line].Length + newpos.Column + 1;
                }
                else
                {
                    newpos.Column = 0;
                    break;
                }
            }

            if (newpos.Line >= lines.Count)
            {
                newpos.Line = lines.Count - 1;
            }

            if (newpos.Line < 0)
            {
                newpos.Line = 0;
            }

            // Each step forward takes off the current line's length plus one for its break.
            while (newpos.Column > lines[newpos.Line].Length)
            {
                newpos.Column = newpos.Column - lines[newpos.Line].Length - 1;
                newpos.Line++;
                if (newpos.Line >= lines.Count)
                {
                    newpos.Column = lines[lines.Count - 1].Length;
                    newpos.Line = lines.Count - 1;
                    break;
                }
            }
            return newpos;
        }

        /// <summary>
        /// True when both ends are the same position.
        /// </summary>
        public bool IsEmptySelection()
        {
            return selectionFromCol == selectionToCol && selectionFromLine == selectionToLine;
        }

        internal void Delete(TextPosition selStart, TextPosition selEnd)
        {
            needsToBeUpdatedTextColumns = true;

            // An end line past the document keeps only the head of the start line, and every later
            // line is removed.
            if (selEnd.Line < lines.Count)
            {
                lines[selStart.Line] = lines[selStart.Line].Substring(0, selStart.Column) + lines[selEnd.Line].Substring(selEnd.Column);
            }
            else
            {
                lines[selStart.Line] = lines[selStart.Line].Substring(0, selStart.Column);
            }
            // The count is clamped so the range stays within the list even when the end line lies
            // past it.
            lines.RemoveRange(selStart.Line + 1, Math.Min(selEnd.Line, lines.Count - 1) - selStart.Line);

            // Keeps at least one line, which indexing across the class relies on.
            if (lines.Count == 0)
            {
                lines.Add("");
            }
            OnTextChanged(EventArgs.Empty);

            UpdateFirstAndLastLine();
            // The selection ends may point at removed lines or columns, so both are fitted to the
            // shortened text.
            AdjustSelectionTo();
            AdjustSelectionFrom();
        }

        /// <summary>
        /// Recomputes the window for the new size around the cursor, which also resizes and may
        /// hide the scrollbars, then takes the top line and column back from the scrollbar values
        /// and recomputes the last bounds from them.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateFirstAndLastLine();
            UpdateFirstAndLastColumn();

            // UpdateScrollbars may have set a hidden bar's value to 0, and this keeps the window
            // in step with it.
            firstLine = verticalScrollBar.Value;
            firstCol = horizontalScrollBar.Value;

            UpdateLastLine();
            UpdateLastCol();

            Invalidate();
        }

        /// <summary>
        /// Scroll fires for user scrolling of the bar; the ValueChanged handler below also covers
        /// values set in code, such as in AdjustView.
        /// </summary>
        private void verticalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            firstLine = verticalScrollBar.Value;
            UpdateLastLine();
            Invalidate();
        }

        private void horizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            firstCol = horizontalScrollBar.Value;
            UpdateLastCol();
            Invalidate();
        }

        /// <summary>
        /// Only lastLine is recomputed, so scrolling may move the cursor out of view without moving
        /// it.
        /// </summary>
        private void verticalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            firstLine = verticalScrollBar.Value;
            UpdateLastLine();
            Invalidate();
        }

        private void horizontalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            firstCol = horizontalScrollBar.Value;
            UpdateLastCol();
            Invalidate();
        }

        /// <summary>
        /// Joins the lines with Environment.NewLine and drops the break after the last line, so
        /// text round-trips through BindText: ["a", ""] gives "a\r\n".
        /// </summary>
        private string GetText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
            {
                sb.AppendLine(line);
            }

            // A list with no lines gives the empty string with nothing to remove.
            if (lines.Count > 0)
            {
                sb.Remove(sb.Length - Environment.NewLine.Length, Environment.NewLine.Length);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Stores the caller's dictionary itself, not a copy; a later ClearFormat, including the
        /// one in ApplyAutoFormat, clears that same dictionary.
        /// </summary>
        public void SetFormat(Dictionary<int, LineFormat> formats)
        {
            this.formats = formats;
        }

        /// <summary>
        /// Empties the current dictionary in place.
        /// </summary>
        public void ClearFormat()
        {
            formats.Clear();
        }

        /// <summary>
        /// Combines all keyword patterns into one regular expression with a named group per
        /// pattern, k0, k1 and so on, then records a format for every match on the visible lines.
        /// Example: keys "int" and "\d+" give (?&lt;k0&gt;int)|(?&lt;k1&gt;\d+). The expression is
        /// rebuilt on every call, that is on every full repaint.
        /// </summary>
        public void ApplyAutoFormat()
        {
            StringBuilder sb = new StringBuilder();

            int index = 0;
            foreach (var keyword in keywords)
            {
                // Group names follow the dictionary's enumeration order; the lookup below uses the
                // same order, which holds because the dictionary is not modified in between.
                sb.Append("(?<k" + index++ + ">" + keyword.Key + ")");
                sb.Append("|");
            }

            // Drops the trailing alternation bar.
            if (keywords.Count > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }

            // Regex.Matches returns non-overlapping matches, and where alternatives match at one
            // spot the earlier key wins.
            Regex rgx = new Regex(sb.ToString());

            Dictionary<int, LineFormat> formats = new Dictionary<int, LineFormat>();

            // Only lines between firstLine and lastLine get formats; others show in plain black
            // until scrolled into view.
            for (int line = firstLine; line <= lastLine; line++)
            {
                var matches = rgx.Matches(lines[line]);
                LineFormat format = new LineFormat(line);
                foreach (Match match in matches)
                {
                    // Each key stands in its own named group: the group that matched names the key.
                    string key = keywords.Keys.Where((k, i) => match.Groups["k" + i].Success).FirstOrDefault();
                    if (key != null)
                    {
                        TextFormat matchFormat = keywords[key];
                        // Keyed by the match start, which is how DrawFormattedLine finds the
                        // format for each piece.
                        format.Formats.Add(match.Index, new TextFormat(match.Index, match.Length, matchFormat.FontStyle, matchFormat.Color));
                    }
                }
                formats.Add(line, format);
            }

            ClearFormat();
            SetFormat(formats);
        }

        /// <summary>
        /// Selects from the previous to the next word start, so spaces after the word are included:
        /// in "int count = 0;" a double click at column 6 selects columns 4 to 10, "count " with
        /// its trailing space.
        /// </summary>
        private void SelectWord(TextPosition position)
        {
            var oldPos = GetPreviousWordBeginning(position);
            var newPos = GetNextWordBeginning(position);

            SelectionFrom = oldPos;
            SelectionTo = newPos;
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Undo();
        }

        /// <summary>
        /// The command stack does the work; the control only repaints.
        /// </summary>
        public void Undo()
        {
            commands.Undo();
            Invalidate();
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Redo();
        }

        /// <summary>
        /// Same for redo.
        /// </summary>
        public void Redo()
        {
            commands.Redo();
            Invalidate();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Delete(false);
            Invalidate();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        /// <summary>
        /// Goes through the property so the scrollbars are recomputed for the changed text width.
        /// </summary>
        private void showLineNumbersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisplayLineNumbers = !DisplayLineNumbers;
            Invalidate();
        }

        /// <summary>
        /// Opens the context menu at the pointer when the right button is released.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                contextMenuStrip.Show(this, e.Location);
            }
        }

        /// <summary>
        /// Blink tick: with drawOnlyCursor set, only the cursor rectangle is invalidated and
        /// painted. The background painted for that rectangle erases the old cursor, so drawing it
        /// only on alternate ticks makes it blink.
        /// </summary>
        private void cursorTimer_Tick(object sender, EventArgs e)
        {
            if (Focused)
            {
                drawOnlyCursor = true;
                cursorBlink = !cursorBlink;
                Invalidate(cursorBounds);
                // Update paints synchronously, so the flag is still set during that paint and is
                // cleared before any later full repaint.
                Update();
                drawOnlyCursor = false;
            }
        }

        /// <summary>
        /// Removes the selection, or with an empty selection the one character after its start; at
        /// a line end ApplyStep wraps to the next line, so the break is removed and the lines join,
        /// and at the document end both positions coincide and nothing is removed.
        /// </summary>
        internal void PerformDelete()
        {
            if (!IsEmptySelection())
            {
                DeleteRange();
            }
            else
            {
                TextPosition selEnd = ApplyStep(SelectionStart, 1);
                Delete(SelectionStart, selEnd);
            }
        }

        /// <summary>
        /// Stops blink repaints, and the repaint runs unfocused, so the cursor is not drawn and the
        /// selection takes the inactive colors.
        /// </summary>
        private void CodeEditor_Leave(object sender, EventArgs e)
        {
            cursorTimer.Enabled = false;
            Invalidate();
        }

        /// <summary>
        /// Resumes blinking when the control gains focus.
        /// </summary>
        private void CodeEditor_Enter(object sender, EventArgs e)
        {
            cursorTimer.Enabled = true;
        }

        /// <summary>
        /// Returning true reports the mnemonic as handled, so while the editor is focused the
        /// character is typed into the text instead of going on to another control.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (this.Focused)
            {
                OnKeyPress(new KeyPressEventArgs(charCode));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Splits a line at a column, which must not exceed its length: "abcd" at column 2 becomes
        /// "ab" and "cd". The selection and TextChanged are left to the caller.
        /// </summary>
        internal void BreakLineAt(int line, int col)
        {
            // An empty list gets two empty lines, as if a break had been typed into an empty
            // document.
            if (lines.Count == 0)
            {
                lines.Add("");
                lines.Add("");
            }
            else
            {
                string oldLine;
                // At the line end the first part is the whole line and the new line is empty.
                if (col < lines[line].Length)
                {
                    oldLine = lines[line].Substring(0, col);
                }
                else
                {
                    oldLine = lines[line];
                }

                string newLine = lines[line].Substring(col);
                lines[line] = oldLine;
                lines.Insert(line + 1, newLine);
            }
            UpdateFirstAndLastLine();
        }

        /// <summary>
        /// Appends the following line to the given one and removes it; on the last line nothing
        /// happens.
        /// </summary>
        internal void MergeTwoLinesFrom(int line)
        {
            if (line + 1 < lines.Count)
            {
                lines[line] = lines[line] + lines[line + 1];
                lines.RemoveAt(line + 1);
                UpdateFirstAndLastLine();
            }
        }

        #region ILocalizable Members

        /// <summary>
        /// Translates the context menu items through a localizer for this control and returns that
        /// localizer.
        /// </summary>
        public Localization.SpecializedLocalizer ApplyLocalization()
        {
            Localization.SpecializedLocalizer localizer = Localization.Localizer.Instance.GetControlLocalizer(this);
            localizer.LocalizeToolStrip(contextMenuStrip);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "CodeEditor"; }
        }

        #endregion

        /// <summary>
        /// Tells the shared scroll message filter that the pointer is over this control;
        /// OnMouseLeave reports leaving.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Common.Gui.Scrollable.ScrollMessageFilter.Instance.EnterControl(this);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Common.Gui.Scrollable.ScrollMessageFilter.Instance.LeaveControl(this);
        }

        #region IGlobalScrollable Members

        /// <summary>
        /// Hands the wheel event to a helper together with the vertical scrollbar; any value change
        /// it makes reaches firstLine through verticalScrollBar_ValueChanged.
        /// </summary>
        public void ProcessMouseWheel(MouseEventArgs e)
        {
            Common.Gui.Utils.ControlUtils.DoSystemMouseWheelScroll(verticalScrollBar, e);
        }

        #endregion

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            SetCharacterSize();
        }

        /// <summary>
        /// The components container holds the context menu and the blink timer, so disposing it
        /// releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.verticalScrollBar = new System.Windows.Forms.VScrollBar();
            this.horizontalScrollBar = new System.Windows.Forms.HScrollBar();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.showLineNumbersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cursorTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // verticalScrollBar
            // 
            this.verticalScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalScrollBar.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.verticalScrollBar.Location = new System.Drawing.Point(385, 0);
            this.verticalScrollBar.Name = "verticalScrollBar";
            this.verticalScrollBar.Size = new System.Drawing.Size(17, 387);
            this.verticalScrollBar.TabIndex = 0;
            this.verticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.verticalScrollBar_Scroll);
            this.verticalScrollBar.ValueChanged += new System.EventHandler(this.verticalScrollBar_ValueChanged);
            // 
            // horizontalScrollBar
            // 
            this.horizontalScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalScrollBar.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.horizontalScrollBar.Location = new System.Drawing.Point(0, 387);
            this.horizontalScrollBar.Name = "horizontalScrollBar";
            this.horizontalScrollBar.Size = new System.Drawing.Size(385, 17);
            this.horizontalScrollBar.TabIndex = 1;
            this.horizontalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.horizontalScrollBar_Scroll);
            this.horizontalScrollBar.ValueChanged += new System.EventHandler(this.horizontalScrollBar_ValueChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripMenuItem1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.selectAllToolStripMenuItem,
            this.toolStripMenuItem3,
            this.showLineNumbersToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(189, 198);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::ElleRen.Resources.Properties.Resources.Undo;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.undoToolStripMenuItem.Text = "##Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Redo1).GetBitmap(new Size(16, 16), 96);
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.redoToolStripMenuItem.Text = "##Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(185, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Cut1).GetBitmap(new Size(16, 16), 96);
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.cutToolStripMenuItem.Text = "##Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Copy1).GetBitmap(new Size(16, 16), 96);
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.copyToolStripMenuItem.Text = "##Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Paste1).GetBitmap(new Size(16, 16), 96);
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.pasteToolStripMenuItem.Text = "##Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.deleteToolStripMenuItem.Text = "##Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(185, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.selectAllToolStripMenuItem.Text = "##SelectAll";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(185, 6);
            // 
            // showLineNumbersToolStripMenuItem
            // 
            this.showLineNumbersToolStripMenuItem.Name = "showLineNumbersToolStripMenuItem";
            this.showLineNumbersToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.showLineNumbersToolStripMenuItem.Text = "##ShowLineNumbers";
            this.showLineNumbersToolStripMenuItem.Click += new System.EventHandler(this.showLineNumbersToolStripMenuItem_Click);
            // 
            // cursorTimer
            // 
            this.cursorTimer.Enabled = true;
            this.cursorTimer.Interval = 500;
            this.cursorTimer.Tick += new System.EventHandler(this.cursorTimer_Tick);
            // 
            // CodeEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.horizontalScrollBar);
            this.Controls.Add(this.verticalScrollBar);
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "CodeEditor";
            this.Size = new System.Drawing.Size(402, 404);
            this.Enter += new System.EventHandler(this.CodeEditor_Enter);
            this.Leave += new System.EventHandler(this.CodeEditor_Leave);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
