/*
 * Declares the full contract of a rich text editor control. It covers content as FormattedText,
 * selection and word queries, character and paragraph formatting setters, lists and numbering,
 * inline objects and marked template text, table editing, zoom, scrolling and redraw requests. It
 * extends three editor interfaces for local context, clipboard and plain text editing, and
 * redeclares several of their members with richer types. Update batching, layout recalculation and
 * canvas invalidation are separate members, so callers choose how much to refresh after a change.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Generation.Documentation;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;

namespace GarreTix.Controls.FormattedTextBox
{
    public interface IFormattedTextEditor : ILocalContextEditor, IClipboardEditor, ITextEditor
    {
        /// <summary>
        /// The new modifier hides a same-named member inherited from a base interface; Content,
        /// GetSelectedText, GetWordAt, InsertText, Focus and Unit are redeclared the same way.
        /// </summary>
        new event SelectionChangedEventHandler SelectionChanged;
        int DeviceDpi { get; }

        void AddTableColumn();
        void AddTableRow();
        RectangleF AdjustSizeForInlineObjectToMM(RectangleF boundsPx);
        void BeginUpdate();
        void CancelNumberedList();
        void ClickAt(Point location);
        new FormattedText Content { get; set; }
        void DeleteTableColumn();
        void DeleteTableRow();
        void DoDragFor(int startIndex, int endIndex);
        EditAction EditAction { get; set; }
        void EndUpdate();
        bool FormatKeysEnabled { get; set; }
        int GetCurrentLineIndex();
        RenderedPage GetCurrentPage();
        int GetLineCount();
        Point GetScrollPosition();
        Font GetSelectedFont();
        FormattedParagraph GetSelectedParagraph();
        TextStyle GetSelectedStyle();
        new FormattedText GetSelectedText();
        string GetSurroundingWords(Point location, int wordsBefore, int wordsAfter);
        new string GetWordAt(Point location);
        /// <summary>
        /// The two overloads differ. Formatted text with a template element returns nothing, while
        /// plain text with an inline object returns a TextPart.
        /// </summary>
        void InsertMarkedText(FormattedText text, TemplateInlineElement obj);
        TextPart InsertMarkedText(string text, InlineObject obj);
        void InsertObject(InlineObject obj);
        void InsertText(FormattedText text);
        new void InsertText(string text);
        new void Focus();
        void InvalidateAllParts();
        void InvalidateCanvas();
        void InvalidateCanvas(Rectangle rect);
        void Recalculate();
        void RefreshCanvas();
        TextRenderer Renderer { get; set; }
        void ResetContent();
        InlineObject SelectedObject { get; }
        Selection Selection { get; }
        void SetAlignment(HorizontalAlignment alignment);
        void SetBackgroundColor(Color color);
        void SetBold();
        void SetBulletList(BulletType type);
        void SetBulletType(BulletType type);
        void SetCellColor(Color color);
        void SetColor(Color color);
        void SetFirstIndent(float value);
        void SetFontFamily(FontFamily fontFamily);
        void SetFontName(string fontName);
        void SetFontSize(float size);
        void SetItalic();
        void SetLeftIndent(float value);
        void SetLineSpacing(float size);
        void SetNumbering(Numbering numbering, bool continueFromLast);
        void SetNumberedList(NumberingType type);
        void SetNumberingType(NumberingType type);
        void SetParagraphType(ParagraphType type);
        void SetRightIndent(float value);
        void SetScrollPosition(Point point);
        void SetStrikeout();
        void SetTextStyle(TextStyle textStyle);
        void SetUnderline();
        new GraphicsUnit Unit { get; set; }
        void UpdateCanvas();
        void UpdateGeneratedContent();
        void UpdateView();
        bool WasChanged { get; set; }
        float Zoom { get; set; }
        FormattedText EditedContent { get; }
        bool Visible { get; set; }
        IWin32Window ParentForm { get; }
        void ProcessNestedEditorAction(EditAction editAction);
        /// <summary>
        /// The overloads with an index target a given row or column. The flag chooses above or
        /// below, or left or right.
        /// </summary>
        void InsertTableRow(int index, bool above);
        void InsertTableColumn(int index, bool left);
        void InsertTableRow(bool above);
        void InsertTableColumn(bool left);
        bool IsTemplateEditMode { get; set; }
        /// <summary>
        /// Both return types are nullable, so callers must handle the case with no active table or
        /// cell.
        /// </summary>
        GarreTix.Common.TextRendering.Objects.TableObject? GetActiveTable();
        GarreTix.Common.TextRendering.Objects.TableCell? GetActiveCell();
        /// <summary>
        /// By default the active cell is included in the result; pass false to leave it out.
        /// </summary>
        List<GarreTix.Common.TextRendering.Objects.TableCell> GetSelectedCells(bool includeActiveCell = true);
        int ContentLength { get; }
        Rectangle TextAreaBounds { get; set; }
        void UpdateLayout();
    }
}
