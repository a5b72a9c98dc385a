using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox.Commands;
using ElleRen.Core.Generation.Documentation;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;

namespace GarreTix.Controls.FormattedTextBox
{
    /// <summary>
    /// The formatted text box: shows and edits a formatted text, laid out and drawn by the text
    /// renderer. Every edit runs as one of the formatted-text commands on the box's own undo stack.
    /// </summary>
    public class FormattedTextBox : UserControl, IFormattedTextEditor
    {
        public delegate void TextChangedEventHandler(object sender, TextChangeEventArgs e);

        private const int TextMargin = 4;

        private readonly CommandStack commandStack = new CommandStack();
        private readonly Selection selection = new Selection();
        private FormattedText content = new FormattedText();
        private TextRenderer renderer;
        private TextStyle defaultTextStyle;
        private EditAction editAction;
        private ViewMode viewMode = ViewMode.Draft;
        private bool allowMultiplePages = true;
        private float zoom = 1;
        private int updateLevel;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        private bool selecting;

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Raised for every change of the content's text, with the changed range.</summary>
        public event TextChangedEventHandler ContentChanged;

        public FormattedTextBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
            Cursor = Cursors.IBeam;
            renderer = new TextRenderer(content, 96, 96f);
            selection.ChangeTarget(content, renderer);
            selection.SelectionChanged += Selection_SelectionChanged;
            content.TextChanged += Content_TextChanged;
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IApplicationCommandProcessor AssociatedProcessor { get; set; }

        public IContextEditor ParentEditor => null;

        /// <summary>A new content starts with an empty undo stack and the caret at its start.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormattedText Content
        {
            get => content;
            set
            {
                content.TextChanged -= Content_TextChanged;
                content = value ?? new FormattedText();
                if (defaultTextStyle != null && value == null)
                    content.DefaultStyle = defaultTextStyle;
                content.TextChanged += Content_TextChanged;
                renderer.Text = content;
                editAction = null;
                selection.ChangeTarget(content, renderer);
                selection.SelectedObject = null;
                commandStack.Clear();
                Recalculate();
                OnContentChanged(TextChangeEventArgs.Empty);
            }
        }

        /// <summary>The text being edited: a nested text (a table cell's) while one is edited, else the content.</summary>
        public FormattedText EditedContent => selection.Target ?? content;

        public int ContentLength => content.Length;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get => content?.Text ?? "";
            set => Content = new FormattedText(value ?? "");
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextStyle DefaultTextStyle
        {
            get => defaultTextStyle;
            set
            {
                defaultTextStyle = value;
                renderer.DefaultTextStyle = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextRenderer Renderer
        {
            get => renderer;
            set
            {
                renderer = value ?? new TextRenderer(content, this.DeviceDpi, this.DeviceDpi);
                renderer.Text = content;
                selection.ChangeTarget(content, renderer);
                Recalculate();
            }
        }

        public Selection Selection => selection;

        /// <summary>The values of the generated parts (document dates, page numbers ...), by variable name.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, string> Variables
        {
            get => renderer.Variables;
            set => renderer.Variables = value;
        }

        public InlineObject SelectedObject => selection.SelectedObject;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditAction EditAction
        {
            get => editAction;
            set => editAction = value;
        }

        public bool ReadOnly
        {
            get => commandStack.ReadOnly;
            set => commandStack.ReadOnly = value;
        }

        public bool AllowMultiplePages
        {
            get => allowMultiplePages;
            set
            {
                allowMultiplePages = value;
                ApplyRenderMode();
            }
        }

        public ViewMode ViewMode
        {
            get => viewMode;
            set
            {
                viewMode = value;
                ApplyRenderMode();
            }
        }

        public bool FormatKeysEnabled { get; set; }

        public bool IsTemplateEditMode { get; set; }

        /// <summary>Whether the box shows its caret and active selection; it is set on focus.</summary>
        public bool IsActive
        {
            get => renderer.IsActive;
            set
            {
                renderer.IsActive = value;
                Invalidate();
            }
        }

        public bool WasChanged { get; set; }

        public GraphicsUnit Unit { get; set; } = GraphicsUnit.Pixel;

        public float Zoom
        {
            get => zoom;
            set
            {
                zoom = value <= 0 ? 1 : value;
                Recalculate();
            }
        }

        public Rectangle TextAreaBounds { get; set; }

        public bool CanUndo => commandStack.UndoStack.Count > 0;

        public int SelectionFrom
        {
            get => selection.SelectionFrom;
            set => selection.SelectionFrom = value;
        }

        public int SelectionTo
        {
            get => selection.SelectionTo;
            set => selection.SelectionTo = value;
        }

        public int SelectionStart
        {
            get => selection.SelectionStart;
            set => selection.SelectionStart = value;
        }

        public int SelectionLength
        {
            get => selection.SelectionLength;
            set => selection.SelectionLength = value;
        }

        public int SelectionEnd => selection.SelectionEnd;

        IWin32Window IFormattedTextEditor.ParentForm => ParentForm;

        int IFormattedTextEditor.DeviceDpi => this.DeviceDpi;

        #endregion

        #region Commands and undo

        public void ExecuteCommand(Command command)
        {
            if (command == null || ReadOnly)
                return;
            commandStack.Execute(command);
            WasChanged = true;
            Recalculate();
        }

        public void Undo()
        {
            if (commandStack.Undo() != null)
                Recalculate();
        }

        public void Redo()
        {
            if (commandStack.Redo() != null)
                Recalculate();
        }

        #endregion

        #region Clipboard

        private static readonly string FormattedTextFormat = typeof(FormattedText).FullName;

        public bool Copy()
        {
            if (SelectionLength == 0)
                return false;
            var text = GetSelectedText();
            var data = new DataObject();
            data.SetData(DataFormats.UnicodeText, text.Text);
            data.SetData(FormattedTextFormat, text);
            Clipboard.SetDataObject(data, false);
            return true;
        }

        public bool Cut()
        {
            return !ReadOnly && Copy() && Delete();
        }

        public bool Paste()
        {
            if (ReadOnly)
                return false;
            var data = Clipboard.GetDataObject();
            if (data?.GetData(FormattedTextFormat) is FormattedText formattedText)
                InsertText(FormattedText.Copy(formattedText));
            else if (Clipboard.ContainsText())
                InsertText(Clipboard.GetText());
            else
                return false;
            return true;
        }

        public bool Delete()
        {
            if (ReadOnly || SelectionLength == 0)
                return false;
            ExecuteCommand(new DeleteTextCommand(this));
            return true;
        }

        public bool SelectAll()
        {
            selection.SelectAll();
            OnSelectionChanged(EventArgs.Empty);
            return true;
        }

        bool IClipboardEditor.IsActive() => IsActive;

        public int GetNestingLevel() => editAction != null ? 1 : 0;

        #endregion

        #region Text

        public void InsertText(string text)
        {
            if (!string.IsNullOrEmpty(text))
                ExecuteCommand(new InsertTextCommand(this, text));
        }

        public void InsertText(FormattedText text)
        {
            if (text != null)
                ExecuteCommand(new InsertFormattedTextCommand(this, text));
        }

        public void InsertObject(InlineObject obj)
        {
            if (obj != null)
                ExecuteCommand(new InsertObjectCommand(this, obj));
        }

        /// <summary>Replaces the selection by a text marked with the object (a link, a generated name ...).</summary>
        public TextPart InsertMarkedText(string text, InlineObject obj)
        {
            var marked = new FormattedText();
            marked.AppendMarkedText(text, obj);
            return ReplaceSelection(marked);
        }

        public void InsertMarkedText(FormattedText text, TemplateInlineElement obj)
        {
            var marked = new FormattedText();
            marked.AppendMarkedText(text, obj, content.DefaultStyle);
            ReplaceSelection(marked);
        }

        private TextPart ReplaceSelection(FormattedText replacement)
        {
            int start = SelectionStart;
            ExecuteCommand(new ReplaceTextCommand(EditedContent, start, SelectionLength, replacement));
            selection.Set(Math.Min(start + replacement.Length, EditedContent.Length));
            return EditedContent.GetPartByStartIndex(start) ?? EditedContent.GetPartAt(start);
        }

        public FormattedText GetSelectedText() => EditedContent.Substring(SelectionStart, SelectionLength);

        public bool HasMarkedParts()
        {
            return content.Paragraphs.Any(p => p.Parts.Any(x => x.Type == TextPartType.Marked || x.Type == TextPartType.MarkedStart));
        }

        public TextStyle GetSelectedStyle() => GetSelectedPart()?.Style ?? EditedContent.DefaultStyle;

        public Font GetSelectedFont() => GetSelectedStyle()?.Font;

        public FormattedParagraph GetSelectedParagraph() => GetSelectedPart()?.Paragraph ?? EditedContent.Paragraphs.FirstOrDefault();

        /// <summary>The part at the caret: the one before it when nothing is selected, so typing goes on in its style.</summary>
        private TextPart GetSelectedPart()
        {
            var text = EditedContent;
            if (text.Length == 0)
                return null;
            int index = SelectionLength == 0 ? Math.Max(0, SelectionStart - 1) : SelectionStart;
            return text.GetPartAt(Math.Min(index, text.Length - 1));
        }

        public string GetWordAt(Point location)
        {
            var text = content.NativeText;
            int index = GetPositionAt(location);
            int start = content.GetWordStart(index);
            int end = content.GetWordEnd(index);
            if (start < 0 || end > text.Length || end <= start)
                return "";
            return text.Substring(start, end - start).Trim();
        }

        /// <summary>The word at the location with up to the given numbers of words before and after it.</summary>
        public string GetSurroundingWords(Point location, int wordsBefore, int wordsAfter)
        {
            int index = GetPositionAt(location);
            var words = Regex.Matches(content.NativeText, @"\S+").Cast<Match>().ToList();
            int at = words.FindIndex(w => index >= w.Index && index <= w.Index + w.Length);
            if (at < 0)
                return "";
            int from = Math.Max(0, at - wordsBefore);
            int to = Math.Min(words.Count - 1, at + wordsAfter);
            return string.Join(" ", words.Skip(from).Take(to - from + 1).Select(w => w.Value));
        }

        private int GetPositionAt(Point location)
        {
            renderer.Calculate();
            return Math.Max(0, Math.Min(renderer.GetTextPositionAt(location), content.Length));
        }

        public void ResetContent()
        {
            Content = new FormattedText();
        }

        #endregion

        #region Formatting

        public void SetBold() => ExecuteCommand(new SetBoldCommand(this));

        public void SetItalic() => ExecuteCommand(new SetItalicCommand(this));

        public void SetUnderline() => ExecuteCommand(new SetUnderlineCommand(this));

        public void SetStrikeout() => ExecuteCommand(new SetStrikeoutCommand(this));

        public void SetSubscript() => ExecuteCommand(new SetSubscriptCommand(this));

        public void SetSuperscript() => ExecuteCommand(new SetSuperscriptCommand(this));

        public void SetColor(Color color) => ExecuteCommand(new SetColorCommand(this, color));

        public void SetBackgroundColor(Color color) => ExecuteCommand(new SetBackgroundColorCommand(this, color));

        public void SetFontFamily(FontFamily fontFamily) => ExecuteCommand(new SetFontFamilyCommand(this, fontFamily));

        public void SetFontName(string fontName) => ExecuteCommand(new SetFontNameCommand(this, fontName));

        public void SetFontSize(float size) => ExecuteCommand(new SetFontSizeCommand(this, size));

        public void SetTextStyle(TextStyle textStyle) => ExecuteCommand(new SetTextStyleCommand(this, textStyle));

        public void SetAlignment(HorizontalAlignment alignment) => ExecuteCommand(new SetAlignmentCommand(EditedContent, SelectionStart, SelectionLength, alignment));

        public void SetFirstIndent(float value) => ExecuteCommand(new SetFirstIndentCommand(EditedContent, SelectionStart, SelectionLength, value));

        public void SetLeftIndent(float value) => ExecuteCommand(new SetLeftIndentCommand(EditedContent, SelectionStart, SelectionLength, value));

        public void SetRightIndent(float value) => ExecuteCommand(new SetRightIndentCommand(EditedContent, SelectionStart, SelectionLength, value));

        public void SetLineSpacing(float size) => ExecuteCommand(new SetLineSpacingCommand(EditedContent, SelectionStart, SelectionLength, size));

        public void SetBulletType(BulletType type) => ExecuteCommand(new SetBulletTypeCommand(EditedContent, SelectionStart, SelectionLength, type));

        public void SetBulletList(BulletType type)
        {
            SetParagraphType(type == BulletType.None ? ParagraphType.Text : ParagraphType.BulletedList);
            SetBulletType(type);
        }

        public void SetNumberingType(NumberingType type) => ExecuteCommand(new SetNumberingTypeCommand(EditedContent, SelectionStart, SelectionLength, type));

        public void SetNumberedList(NumberingType type)
        {
            SetParagraphType(type == NumberingType.None ? ParagraphType.Text : ParagraphType.NumberedList);
            SetNumberingType(type);
        }

        /// <summary>A numbering goes on from the previous list or starts anew.</summary>
        public void SetNumbering(Numbering numbering, bool continueFromLast)
        {
            SetParagraphType(continueFromLast ? ParagraphType.NumberedList : ParagraphType.NewNumberedList);
            ExecuteCommand(new SetNumberingCommand(EditedContent, SelectionStart, SelectionLength, numbering));
        }

        public void CancelNumberedList()
        {
            SetParagraphType(ParagraphType.Text);
            SetNumberingType(NumberingType.None);
            SetBulletType(BulletType.None);
        }

        public void SetParagraphType(ParagraphType type) => ExecuteCommand(new SetParagraphTypeCommand(EditedContent, SelectionStart, SelectionLength, type));

        public void SetCellColor(Color color)
        {
            var cells = GetSelectedCells();
            if (cells.Count > 0)
                ExecuteCommand(new SetCellBackgroundColorCommand(cells, color));
        }

        /// <summary>An inline object as large as the bounds in pixels, narrowed to the text's width, in millimetres.</summary>
        public RectangleF AdjustSizeForInlineObjectToMM(RectangleF boundsPx)
        {
            float maxWidth = Math.Max(1, ClientSize.Width - 2 * TextMargin) / zoom;
            if (boundsPx.Width > maxWidth)
                boundsPx = new RectangleF(boundsPx.X, boundsPx.Y, maxWidth, boundsPx.Height * maxWidth / boundsPx.Width);
            return new RectangleF(FormattedText.GetMmSize(boundsPx.X), FormattedText.GetMmSize(boundsPx.Y),
                                  FormattedText.GetMmSize(boundsPx.Width), FormattedText.GetMmSize(boundsPx.Height));
        }

        #endregion

        #region Tables

        public TableObject GetActiveTable() => selection.SelectedObject as TableObject ?? GetActiveCell()?.Table;

        public TableCell GetActiveCell() => editAction?.EditedObject as TableCell;

        public List<TableCell> GetSelectedCells(bool includeActiveCell = true)
        {
            var cells = new List<TableCell>();
            var cell = GetActiveCell();
            if (includeActiveCell && cell != null)
                cells.Add(cell);
            return cells;
        }

        public void AddTableRow() => InsertTableRow(false);

        public void AddTableColumn() => InsertTableColumn(false);

        public void InsertTableRow(bool above)
        {
            var table = GetActiveTable();
            if (table != null)
                InsertTableRow(GetActiveRowIndex(table), above);
        }

        public void InsertTableColumn(bool left)
        {
            var table = GetActiveTable();
            if (table != null)
                InsertTableColumn(GetActiveColumnIndex(table), left);
        }

        public void InsertTableRow(int index, bool above)
        {
            var table = GetActiveTable();
            if (table != null)
                ExecuteCommand(new AddTableRowCommand(GetTableText(table), table, index, above));
        }

        public void InsertTableColumn(int index, bool left)
        {
            var table = GetActiveTable();
            if (table != null)
                ExecuteCommand(new AddTableColumnCommand(GetTableText(table), table, index, left));
        }

        public void DeleteTableRow()
        {
            var table = GetActiveTable();
            if (table != null && table.RowCount > 1)
                ExecuteCommand(new RemoveTableRowCommand(GetTableText(table), table, new List<int> { GetActiveRowIndex(table) }));
        }

        public void DeleteTableColumn()
        {
            var table = GetActiveTable();
            if (table != null && table.ColumnCount > 1)
                ExecuteCommand(new RemoveTableColumnCommand(GetTableText(table), table, new List<int> { GetActiveColumnIndex(table) }));
        }

        /// <summary>The row of the active cell; the last row when the whole table is selected.</summary>
        private int GetActiveRowIndex(TableObject table)
        {
            var cell = GetActiveCell();
            return cell != null && cell.Table == table ? table.Rows.IndexOf(cell.Row) : table.RowCount - 1;
        }

        private int GetActiveColumnIndex(TableObject table)
        {
            var cell = GetActiveCell();
            return cell != null && cell.Table == table ? cell.Row.Cells.IndexOf(cell) : table.ColumnCount - 1;
        }

        private FormattedText GetTableText(TableObject table) => table.Container?.Paragraph?.Owner ?? content;

        /// <summary>Editing passes into a nested text (a table cell's) or, with no text, back to the content.</summary>
        public void ProcessNestedEditorAction(EditAction editAction)
        {
            this.editAction = editAction;
            if (editAction?.Text != null)
            {
                selection.ChangeTarget(editAction.Text, new TextRenderer(editAction.Text, this.DeviceDpi, this.DeviceDpi));
                selection.NestedSelection = editAction.NestedSelection;
            }
            else
            {
                selection.ChangeTarget(content, renderer);
            }
            OnSelectionChanged(EventArgs.Empty);
        }

        #endregion

        #region Layout and drawing

        public void BeginUpdate() => updateLevel++;

        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
                Recalculate();
        }

        /// <summary>Lays the content out again for the box's width and zoom, and updates the scroll range.</summary>
        public void Recalculate()
        {
            if (updateLevel > 0 || renderer == null)
                return;
            content.InvalidateCache();
            UpdateRenderer();
            Invalidate();
        }

        public void UpdateLayout() => Recalculate();

        public void UpdateView() => Recalculate();

        public void UpdateCanvas() => Invalidate();

        public void InvalidateCanvas() => Invalidate();

        public void InvalidateCanvas(Rectangle rect) => Invalidate(rect);

        public void RefreshCanvas() => Refresh();

        public void InvalidateAllParts()
        {
            content.InvalidateAllPositions();
            Recalculate();
        }

        public void UpdateGeneratedContent()
        {
            renderer.UpdateGeneratedParts();
            Recalculate();
        }

        public int GetLineCount()
        {
            renderer.Calculate();
            return renderer.Rendering.RenderedLines.Count;
        }

        public int GetCurrentLineIndex()
        {
            renderer.Calculate();
            renderer.CursorIndex = SelectionTo;
            return renderer.CurrentLine;
        }

        public RenderedPage GetCurrentPage()
        {
            var lines = renderer.Rendering.RenderedLines;
            int index = GetCurrentLineIndex();
            return index >= 0 && index < lines.Count ? lines[index].ParentPage : renderer.Rendering.CalculatedPages.FirstOrDefault();
        }

        public Point GetScrollPosition() => new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);

        public void SetScrollPosition(Point point)
        {
            AutoScrollPosition = point;
            UpdateRenderer();
            Invalidate();
        }

        /// <summary>The caret's bottom left corner on the screen (where an auto-complete list opens).</summary>
        public Point GetCursorScreenLocation()
        {
            var bounds = renderer.CursorBounds;
            return PointToScreen(new Point((int)bounds.X, (int)bounds.Bottom));
        }

        public void SaveSelection()
        {
            savedSelectionFrom = SelectionFrom;
            savedSelectionTo = SelectionTo;
        }

        public void RestoreSelection()
        {
            int length = EditedContent.Length;
            selection.Set(Math.Min(savedSelectionFrom, length), Math.Min(savedSelectionTo, length));
        }

        public void ClickAt(Point location)
        {
            selection.SelectedObject = renderer.GetObjectAt(location);
            selection.Set(GetPositionAt(location));
        }

        public void DoDragFor(int startIndex, int endIndex)
        {
            int start = Math.Min(startIndex, endIndex);
            var text = content.Substring(start, Math.Abs(endIndex - startIndex));
            var data = new DataObject();
            data.SetData(DataFormats.UnicodeText, text.Text);
            data.SetData(FormattedTextFormat, text);
            DoDragDrop(data, DragDropEffects.Copy);
        }

        /// <summary>Print layout shows pages only where several pages are allowed; else the text flows in the box.</summary>
        private void ApplyRenderMode()
        {
            renderer.RenderMode = viewMode == ViewMode.PrintLayout && allowMultiplePages ? RenderMode.PrintLayout : RenderMode.Draft;
            renderer.Text = content;
            selection.ChangeTarget(content, renderer);
            Recalculate();
        }

        private void UpdateRenderer()
        {
            renderer.Zoom = zoom;
            renderer.DrawBounds = new RectangleF(TextMargin, TextMargin, Math.Max(1, ClientSize.Width / zoom - 2 * TextMargin), Math.Max(1, ClientSize.Height / zoom - 2 * TextMargin));
            renderer.Calculate();
            var textBounds = renderer.TextBounds;
            AutoScrollMinSize = new Size(0, (int)((textBounds.Bottom + TextMargin) * zoom));
            renderer.SetScroll(-AutoScrollPosition.X, -AutoScrollPosition.Y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UpdateRenderer();
            renderer.Draw(e.Graphics, e.ClipRectangle, true);
            if (selection.AssociatedRenderer != null)
                selection.Draw(e.Graphics, e.ClipRectangle, renderer);
            if (Focused)
                renderer.DrawCursor(e.Graphics, false);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Recalculate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            UpdateRenderer();
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            UpdateRenderer();
            Invalidate();
        }

        #endregion

        #region Mouse and keys

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            IsActive = true;
            AssociatedProcessor?.EnterContextEditor(this);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            IsActive = false;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            AssociatedProcessor?.LeaveContextEditor(this);
            base.OnHandleDestroyed(e);
        }

        void IFormattedTextEditor.Focus() => Focus();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left)
                return;
            if (selection.Target != content)
                ProcessNestedEditorAction(null);
            int position = GetPositionAt(e.Location);
            if ((ModifierKeys & Keys.Shift) != 0)
                selection.SelectionTo = position;
            else
            {
                selection.SelectedObject = renderer.GetObjectAt(e.Location);
                selection.Set(position);
            }
            selecting = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (selecting && e.Button == MouseButtons.Left)
                selection.SelectionTo = GetPositionAt(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            selecting = false;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int position = GetPositionAt(e.Location);
            selection.Set(content.GetWordStart(position), content.GetWordEnd(position));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Enter:
                case Keys.Tab:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            e.Handled = true;
            int length = EditedContent.Length;
            switch (e.KeyCode)
            {
                case Keys.Left: MoveCaret(Math.Max(0, SelectionTo - 1), e.Shift); break;
                case Keys.Right: MoveCaret(Math.Min(length, SelectionTo + 1), e.Shift); break;
                case Keys.Up: MoveCaretByLine(-1, e.Shift); break;
                case Keys.Down: MoveCaretByLine(1, e.Shift); break;
                case Keys.Home: MoveCaret(e.Control ? 0 : GetLineEdge(true), e.Shift); break;
                case Keys.End: MoveCaret(e.Control ? length : GetLineEdge(false), e.Shift); break;
                case Keys.Back:
                    if (SelectionLength > 0) Delete();
                    else if (SelectionStart > 0) ExecuteCommand(new DeleteTextCommand(this, SelectionStart - 1, 1));
                    break;
                case Keys.Delete:
                    if (SelectionLength > 0) Delete();
                    else if (SelectionStart < length) ExecuteCommand(new DeleteTextCommand(this, SelectionStart, 1));
                    break;
                case Keys.Enter: if (!ReadOnly) InsertText(FormattedText.NewLine); break;
                case Keys.A when e.Control: SelectAll(); break;
                case Keys.C when e.Control: Copy(); break;
                case Keys.X when e.Control: Cut(); break;
                case Keys.V when e.Control: Paste(); break;
                case Keys.Z when e.Control: Undo(); break;
                case Keys.Y when e.Control: Redo(); break;
                case Keys.B when e.Control && FormatKeysEnabled: SetBold(); break;
                case Keys.I when e.Control && FormatKeysEnabled: SetItalic(); break;
                case Keys.U when e.Control && FormatKeysEnabled: SetUnderline(); break;
                default: e.Handled = false; break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || ReadOnly || char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                return;
            InsertText(e.KeyChar.ToString());
            e.Handled = true;
        }

        private void MoveCaret(int position, bool extend)
        {
            if (extend)
                selection.SelectionTo = position;
            else
                selection.Set(position);
        }

        private void MoveCaretByLine(int direction, bool extend)
        {
            renderer.Calculate();
            renderer.CursorIndex = SelectionTo;
            var bounds = renderer.CursorBounds;
            var target = new PointF(bounds.X, direction < 0 ? bounds.Top - 2 : bounds.Bottom + 2);
            MoveCaret(Math.Max(0, Math.Min(renderer.GetTextPositionAt(target), EditedContent.Length)), extend);
        }

        private int GetLineEdge(bool start)
        {
            var lines = renderer.Rendering.RenderedLines;
            int index = GetCurrentLineIndex();
            if (index < 0 || index >= lines.Count)
                return start ? 0 : EditedContent.Length;
            return start ? lines[index].FromIndex : lines[index].GetLastNonBreakIndex();
        }

        #endregion

        #region Events

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            OnSelectionChanged(e);
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
            AssociatedProcessor?.NotifySelectionChange();
            Invalidate();
        }

        private void Content_TextChanged(object sender, TextChangeEventArgs e)
        {
            WasChanged = true;
            OnContentChanged(e);
        }

        protected virtual void OnContentChanged(TextChangeEventArgs e)
        {
            ContentChanged?.Invoke(this, e);
        }

        #endregion

        #region Nested commands

        /// <summary>Sets the type (heading, list ...) of the selected paragraphs; undo gives each its former type.</summary>
        private class SetParagraphTypeCommand : ParagraphCommand
        {
            private readonly ParagraphType type;
            private readonly Dictionary<FormattedParagraph, ParagraphType> savedTypes = new Dictionary<FormattedParagraph, ParagraphType>();

            public SetParagraphTypeCommand(FormattedText target, int start, int length, ParagraphType type) : base(target, start, length)
            {
                this.type = type;
            }

            protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
            {
                savedTypes[paragraph] = paragraph.Definition.ParagraphType;
                paragraph.Definition.ParagraphType = type;
            }

            public override void Undo()
            {
                foreach (var item in savedTypes)
                {
                    item.Key.Definition.ParagraphType = item.Value;
                    item.Key.IncreasePositionVersion();
                }
            }

            public override void Redo()
            {
                Execute();
            }
        }

        /// <summary>Gives the selected text a text style; undo puts the former text back.</summary>
        private class SetTextStyleCommand : FormatCommand
        {
            private readonly TextStyle style;

            public SetTextStyleCommand(IFormattedTextEditor target, TextStyle style) : base(target)
            {
                this.style = style;
            }

            protected override void AppyFormat(FormattedText content)
            {
                content.SetTextStyle(SavedSelectionStart, SavedSelectionLength, style);
            }
        }

        #endregion
    }
}
