/*
 * Describes the full contract of a rich-text editing surface. It joins the local undo and redo
 * context with the clipboard operations and adds selection, character and paragraph formatting,
 * table editing, insertion of text and inline objects, and canvas invalidation, scrolling and
 * zoom. Both parent interfaces derive from IContextEditor, so an implementer supplies a single
 * processor property and a single parent link that serve both paths.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Configuration;
using ElleRen.Core.Generation.Documentation;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.CommandProcessing
{
    public interface IFormattedTextEditor: ILocalContextEditor, IClipboardEditor
    {
        event SelectionChangedEventHandler SelectionChanged;

        void ClickAt(Point location);
        
        /// <summary>
        /// This clashes with the bool SelectAll inherited from IClipboardEditor, because the two
        /// differ only in return type. An implementer therefore has to implement at least one of
        /// them explicitly.
        /// </summary>
        void SelectAll();
        
        RectangleF AdjustSizeForInlineObject(RectangleF bounds);

        void Recalculate();

        void RefreshCanvas();

        int GetLineCount();

        /// <summary>
        /// This has the same signature as ILocalContextEditor.ExecuteCommand, so one public method
        /// satisfies both declarations.
        /// </summary>
        void ExecuteCommand(Command command);

        FormattedText Content { get; set; }

        void ResetContent();

        void InvalidateAllParts();

        EditAction EditAction { get; set; }

        bool FormatKeysEnabled { get; set; }

        void InvalidateCanvas();

        void InvalidateCanvas(Rectangle rect);

        int SelectionEnd { get; }

        void InsertObject(InlineObject obj);

        void AddTableColumn();

        void AddTableRow();

        void DeleteTableColumn();

        void DeleteTableRow();

        TextStyle GetSelectedStyle();

        Font GetSelectedFont();

        FormattedParagraph GetSelectedParagraph();

        FormattedText GetSelectedText();

        void SetColor(Color color);

        void SetFirstIndent(float value);

        void SetFontFamily(FontFamily fontFamily);

        void SetFontName(string fontName);

        void SetFontSize(float size);

        void SetLeftIndent(float value);

        void SetNumberedList(NumberingType type);

        void SetBold();

        void SetBulletList(BulletType type);

        void SetItalic();

        void SetScrollPosition(Point point);

        void SetStrikeout();

        void SetUnderline();

        void CancelNumberedList();

        void SetLineSpacing(float size);

        void SetParagraphType(ParagraphType type);

        void SetRightIndent(float value);

        void BeginUpdate();

        void EndUpdate();

        void DoDragFor(int startIndex, int endIndex);

        void InsertText(string text);

        void InsertText(FormattedText text);

        /// <summary>
        /// The string overload returns the TextPart it creates and takes any InlineObject. The
        /// FormattedText overload returns nothing and needs a TemplateInlineElement.
        /// </summary>
        TextPart InsertMarkedText(string text, InlineObject obj);

        void InsertMarkedText(FormattedText text, TemplateInlineElement obj);

        int GetCurrentLineIndex();

        RenderedPage GetCurrentPage();

        Point GetScrollPosition();

        void SetTextStyle(TextStyle textStyle);

        /// <summary>
        /// The name is fully qualified because System.Windows.Forms, imported above, also has a
        /// TextRenderer, so the short name would be ambiguous with the GarreTix namespace.
        /// </summary>
        GarreTix.Common.TextRendering.TextRenderer Renderer { get; set; }

        /// <summary>
        /// The enum is qualified for the same reason, since System.Windows.Forms also defines a
        /// HorizontalAlignment.
        /// </summary>
        void SetAlignment(GarreTix.Common.TextRendering.HorizontalAlignment alignment);

        Selection Selection { get; }

        void SetBackgroundColor(Color color);

        void UpdateCanvas();

        void UpdateGeneratedContent();

        string GetWordAt(Point location);

        string GetSurroundingWords(Point location, int wordsBefore, int wordsAfter);

        void UpdateView();

        int SelectionFrom { get; set; }

        int SelectionLength { get; set; }

        int SelectionStart { get; set; }

        int SelectionTo { get; set; }

        bool WasChanged { get; set; }

        void SetNumberingType(NumberingType type);

        void SetBulletType(BulletType type);

        void SetCellColor(Color color);

        float Zoom { get; set; }

        FormattedText EditedContent { get; }

        bool Visible { get; }

        IWin32Window ParentForm { get; }

        void ProcessNestedEditorAction(EditAction editAction);

        InlineObject SelectedObject { get; }

        void InsertTableRow(int index, bool above);

        void InsertTableColumn(int index, bool left);

        /// <summary>
        /// This overload takes no index, unlike the overload with an explicit index above it.
        /// </summary>
        void InsertTableRow(bool above);

        void InsertTableColumn(bool left);

        bool IsTemplateEditMode { get; set; }

        TableObject GetActiveTable();

        TableCell GetActiveCell();

        /// <summary>
        /// The default value comes from the static type at the call site. A call through this
        /// interface that omits the argument passes true, whatever default the implementing class
        /// declares.
        /// </summary>
        List<TableCell> GetSelectedCells(bool includeActiveCell = true);

        GraphicsUnit Unit { get; set;  }
    }
}
