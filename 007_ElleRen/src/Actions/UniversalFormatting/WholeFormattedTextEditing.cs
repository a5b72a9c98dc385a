/*
 * Adapts an IFormattedTextItem to the IFormattedTextEditor interface with no visible control, so
 * formatting commands can be applied to the item's whole text at once. The selection is fixed to
 * the entire content: it starts at 0, its length is read from Content.Length on every call, and
 * every selection setter discards its value. Character formatting calls such as bold, color or
 * font size are forwarded to the FormattedText with that range. Refresh and layout members do
 * nothing, a few queries return fixed values, and most other editing, table, list, clipboard and
 * undo members throw NotSupportedException.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Dialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace ElleRen.Actions.UniversalFormatting
{
    public class WholeFormattedTextEditing : IFormattedTextEditor
    {



        /// <summary>
        /// Set once by the constructor; every read and write of Content goes through it.
        /// </summary>
        public IFormattedTextItem Target { get; }

        /// <summary>
        /// Nothing is cached here. Each access reads or replaces Target.Text, so a formatting call
        /// always works on the item's current text.
        /// </summary>
        public FormattedText Content { get { return Target.Text; } set { Target.Text = value; } }

        public WholeFormattedTextEditing(IFormattedTextItem target)
        {
            Target = target;
        }


        /// <summary>
        /// Fixed at 96 regardless of any screen; Renderer uses it for both axes.
        /// </summary>
        public int DeviceDpi { get => 96; }

        /// <summary>
        /// Editor state that has no meaning for a windowless adapter throws on both get and set, so
        /// callers must not probe it.
        /// </summary>
        public EditAction EditAction { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public bool FormatKeysEnabled { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        /// <summary>
        /// Each read builds a new TextRenderer over the current content, and an assigned renderer
        /// is discarded.
        /// </summary>
        public TextRenderer Renderer { get => new TextRenderer(Content, DeviceDpi, DeviceDpi); set { } }
        public InlineObject SelectedObject { get => throw new NotSupportedException(); }
        /// <summary>
        /// Built on every read from the fixed bounds; for a 12-character text it spans 0 to 12.
        /// </summary>
        public Selection Selection { get => new Selection() { SelectionFrom = SelectionFrom, SelectionTo = SelectionTo }; }
        /// <summary>
        /// Equals SelectionLength only because the selection always starts at 0.
        /// </summary>
        public int SelectionEnd { get => SelectionLength; }
        public int SelectionFrom { get => 0; set { } }
        /// <summary>
        /// Follows the content length and ignores writes. Empty content yields 0, so the formatting
        /// methods below receive the range (0, 0).
        /// </summary>
        public int SelectionLength { get => Content.Length; set { } }
        public int SelectionStart { get => SelectionFrom; set { } }
        public int SelectionTo { get => SelectionLength; set { } }

        public GraphicsUnit Unit { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        /// <summary>
        /// An ordinary stored flag that starts false; no member here reads it.
        /// </summary>
        public bool Visible { get; set; } = false;
        public bool WasChanged { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public float Zoom { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        /// <summary>
        /// The selection can never change, and this class never raises the event.
        /// </summary>
        public event SelectionChangedEventHandler? SelectionChanged;

        public FormattedText EditedContent => Content;

        /// <summary>
        /// There is no owning window, so anything that needs a dialog parent gets null.
        /// </summary>
        public System.Windows.Forms.IWin32Window ParentForm => null;

        public bool IsTemplateEditMode { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ContentLength => Content.Length;

        public Rectangle TextAreaBounds
        {
            get
            {
                throw new NotSupportedException();
            }

            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Throws instead of returning false, so a caller that checks whether undo is available
        /// gets an exception.
        /// </summary>
        public bool CanUndo => throw new NotSupportedException();

        public IApplicationCommandProcessor AssociatedProcessor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        /// <summary>
        /// No enclosing editor exists, so this is null.
        /// </summary>
        public IContextEditor? ParentEditor => null;



        /// <summary>
        /// Table editing is not supported; this and the other table members throw
        /// NotSupportedException.
        /// </summary>
        public void AddTableColumn()
        {
            throw new NotSupportedException();
        }

        public void AddTableRow()
        {
            throw new NotSupportedException();
        }

        public RectangleF AdjustSizeForInlineObjectToMM(RectangleF boundsPx)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unlike the no-op refresh members, update bracketing throws, so code that wraps its
        /// changes in BeginUpdate and EndUpdate cannot use this adapter.
        /// </summary>
        public void BeginUpdate()
        {
            throw new NotSupportedException();
        }

        public void CancelNumberedList()
        {
            throw new NotSupportedException();
        }

        public void ClickAt(Point location)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clipboard operations throw rather than return false.
        /// </summary>
        public bool Copy()
        {
            throw new NotSupportedException();
        }

        public bool Cut()
        {
            throw new NotSupportedException();
        }

        public bool Delete()
        {
            throw new NotSupportedException();
        }

        public void DeleteTableColumn()
        {
            throw new NotSupportedException();
        }

        public void DeleteTableRow()
        {
            throw new NotSupportedException();
        }

        public void DoDragFor(int startIndex, int endIndex)
        {
            throw new NotSupportedException();
        }

        public void EndUpdate()
        {
            throw new NotSupportedException();
        }

        public void ExecuteCommand(Command command)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Focus, and the invalidate, recalculate, refresh, reset and update members below, do
        /// nothing because there is no canvas to redraw.
        /// </summary>
        public void Focus()
        {

        }

        public TableCell GetActiveCell()
        {
            throw new NotSupportedException();
        }

        public TableObject GetActiveTable()
        {
            throw new NotSupportedException();
        }

        public int GetCurrentLineIndex()
        {
            throw new NotSupportedException();
        }

        public RenderedPage GetCurrentPage()
        {
            throw new NotSupportedException();
        }

        public int GetLineCount()
        {
            throw new NotSupportedException();
        }

        public int GetNestingLevel()
        {
            throw new NotSupportedException();
        }

        public Point GetScrollPosition()
        {
            throw new NotSupportedException();
        }

        public List<TableCell> GetSelectedCells(bool includeActiveCell = true)
        {
            throw new NotSupportedException();
        }

        public Font GetSelectedFont()
        {
            throw new NotSupportedException();
        }

        public FormattedParagraph GetSelectedParagraph()
        {
            throw new NotSupportedException();
        }

        public TextStyle GetSelectedStyle()
        {
            throw new NotSupportedException();
        }

        public FormattedText GetSelectedText()
        {
            throw new NotSupportedException();
        }

        public string GetSurroundingWords(Point location, int wordsBefore, int wordsAfter)
        {
            throw new NotSupportedException();
        }

        public string GetWordAt(Point location)
        {
            throw new NotSupportedException();
        }

        public void InsertMarkedText(FormattedText text, TemplateInlineElement obj)
        {
            throw new NotSupportedException();
        }

        public TextPart InsertMarkedText(string text, InlineObject obj)
        {
            throw new NotSupportedException();
        }

        public void InsertObject(InlineObject obj)
        {
            throw new NotSupportedException();
        }

        public void InsertTableColumn(int index, bool left)
        {
            throw new NotSupportedException();
        }

        public void InsertTableColumn(bool left)
        {
            throw new NotSupportedException();
        }

        public void InsertTableRow(int index, bool above)
        {
            throw new NotSupportedException();
        }

        public void InsertTableRow(bool above)
        {
            throw new NotSupportedException();
        }

        public void InsertText(FormattedText text)
        {
            throw new NotSupportedException();
        }

        public void InsertText(string text)
        {
            throw new NotSupportedException();
        }

        public void InvalidateAllParts()
        {

        }

        public void InvalidateCanvas()
        {

        }

        public void InvalidateCanvas(Rectangle rect)
        {

        }

        /// <summary>
        /// Always reports active, so callers treat the adapter as ready to receive formatting.
        /// </summary>
        public bool IsActive()
        {
            return true;
        }

        public bool Paste()
        {
            throw new NotSupportedException();
        }

        public void ProcessNestedEditorAction(EditAction editAction)
        {
            throw new NotSupportedException();
        }

        public void Recalculate()
        {

        }

        public void Redo()
        {
            throw new NotSupportedException();
        }

        public void RefreshCanvas()
        {

        }

        public void ResetContent()
        {

        }

        /// <summary>
        /// Returns true without changing anything, because the selection already spans the whole
        /// text.
        /// </summary>
        public bool SelectAll()
        {
            return true;
        }

        /// <summary>
        /// Applies the alignment to the range 0 to Content.Length; for a 20-character text the call
        /// is SetAlignment(0, 20, alignment).
        /// </summary>
        public void SetAlignment(HorizontalAlignment alignment)
        {
            Content.SetAlignment(SelectionStart, SelectionLength, alignment);
        }

        public void SetBackgroundColor(Color color)
        {
            Content.SetBackground(SelectionStart, SelectionLength, color);
        }

        /// <summary>
        /// Takes no on/off flag; what happens to text that is already bold is decided by
        /// FormattedText.SetBold.
        /// </summary>
        public void SetBold()
        {
            Content.SetBold(SelectionStart, SelectionLength);
        }

        /// <summary>
        /// Bullet and numbered list formatting is not supported and throws.
        /// </summary>
        public void SetBulletList(BulletType type)
        {
            throw new NotSupportedException();
        }

        public void SetBulletType(BulletType type)
        {
            throw new NotSupportedException();
        }

        public void SetCellColor(Color color)
        {
            throw new NotSupportedException();
        }

        public void SetColor(Color color)
        {
            Content.SetColor(SelectionStart, SelectionLength, color);
        }

        /// <summary>
        /// Paragraph indents, line spacing and paragraph type throw; only character formatting and
        /// alignment are forwarded.
        /// </summary>
        public void SetFirstIndent(float value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Font family, name and size changes cover the full range in the same way as the other
        /// setters.
        /// </summary>
        public void SetFontFamily(FontFamily fontFamily)
        {
            Content.SetFontFamily(SelectionStart, SelectionLength, fontFamily);
        }

        public void SetFontName(string fontName)
        {
            Content.SetFontName(SelectionStart, SelectionLength, fontName);
        }

        public void SetFontSize(float size)
        {
            Content.SetFontSize(SelectionStart, SelectionLength, size);
        }

        public void SetItalic()
        {
            Content.SetItalic(SelectionStart, SelectionLength);
        }

        public void SetLeftIndent(float value)
        {
            throw new NotSupportedException();
        }

        public void SetLineSpacing(float size)
        {
            throw new NotSupportedException();
        }

        public void SetNumberedList(NumberingType type)
        {
            throw new NotSupportedException();
        }

        public void SetNumbering(Numbering numbering, bool continueFromLast)
        {
            throw new NotSupportedException();
        }

        public void SetNumberingType(NumberingType type)
        {
            throw new NotSupportedException();
        }

        public void SetParagraphType(ParagraphType type)
        {
            throw new NotSupportedException();
        }

        public void SetRightIndent(float value)
        {
            throw new NotSupportedException();
        }

        public void SetScrollPosition(Point point)
        {
            throw new NotSupportedException();
        }

        public void SetStrikeout()
        {
            Content.SetStrikeout(SelectionStart, SelectionLength);
        }

        public void SetTextStyle(TextStyle textStyle)
        {
            Content.SetTextStyle(SelectionStart, SelectionLength, textStyle);
        }

        public void SetUnderline()
        {
            Content.SetUnderline(SelectionStart, SelectionLength);
        }

        /// <summary>
        /// Undo and Redo throw, so changes made through this adapter cannot be reverted through it.
        /// </summary>
        public void Undo()
        {
            throw new NotSupportedException();
        }

        public void UpdateCanvas()
        {

        }

        public void UpdateGeneratedContent()
        {

        }

        public void UpdateLayout()
        {

        }

        public void UpdateView()
        {

        }
    }
}
