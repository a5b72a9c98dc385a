/*
 * Lays out a FormattedText into pages, lines and measured parts, then paints that layout, the
 * selection and the cursor onto a Graphics, and maps screen points back to text positions.
 * Calculate compares the text's size and position versions with the cache; when either differs it
 * clears state, makes a measuring Graphics, sets up the first section and page, measures every
 * part in CalculateSizes, and runs LayoutParagraph on each paragraph in order. Layout threads
 * shared fields from call to call: renderingY, lineIndent, bothIndents, currentPage and
 * currentSection. These calls must therefore run in the order Calculate drives them. Drawing and
 * hit-testing only read the stored layout, through the same offset-then-zoom transform. Headers
 * and footers are laid out per page by nested renderers in Draft mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Documents;
using ElleRen.Core.Documents.DocumentElements;
using ElleRen.Core.Utils;
using ElleRen.Core.TextRendering.RenderedGraph;
using ElleRen.Core.Usecases.EditOperationManagement;
using ElleRen.Core.Generation.Documentation.TemplateElements;

using RenneTo;

namespace ElleRen.Core.TextRendering
{
    /// <summary>
    /// Provides rective rendering of a FormattedText document
    /// by decomposing it into lines and then drawing the lines
    /// with the corresponding styles.
    /// </summary>
    public class TextRenderer : IDisposable
    {
        #region Fields

        /// <summary>
        /// Layout rectangle passed to MeasureCharacterRanges on every measurement, in the units of
        /// the measuring Graphics.
        /// </summary>
        private RectangleF measureRectangle = new RectangleF(0, 0, 100000, 100000);
        /// <summary>
        /// Fallback font for MeasureText when a style is null or carries no font.
        /// </summary>
        private Font defaultFont = new Font(ApplicationInfo.DefaultDocumentFontName, 12, FontStyle.Regular);
        private Brush defaultBrush = Brushes.Black; 
        /// <summary>
        /// The black and the white cursor pens are drawn on the same x: DrawSelection draws white
        /// then black, and DrawCursor picks one of them from its blink flag.
        /// </summary>
        private Pen cursorPen = new Pen(Color.Black, 1f);
        private Pen cursorPen2 = new Pen(Color.White, 1f);
        /// <summary>
        /// Recreated by CreateMeasureGraphics on every recalculation and used for all sizing, word
        /// splitting and character hit-testing; its PageUnit follows Unit and PageScale.
        /// </summary>
        private Graphics measureGraphics;
        private Bitmap helperBitmap;
        /// <summary>
        /// Copy of defaultFormat made in the constructor. MeasureText overwrites its measurable
        /// character ranges on every call, which is why it is kept apart from the format used for
        /// drawing.
        /// </summary>
        private StringFormat defaultMeasureFormat;
        /// <summary>
        /// Typographic format with no wrapping, clipping or trimming, and with trailing spaces
        /// measured. Each part's string is drawn as one run, and a part ending in a space keeps the
        /// width it was measured with.
        /// </summary>
        private StringFormat defaultFormat = new StringFormat(StringFormat.GenericTypographic)
        {
            Trimming = StringTrimming.None,
            FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip
        };

        /// <summary>
        /// Accumulator used while painting paper: ProcessParagraphLine grows these bounds over the
        /// visible lines of one ParagraphDefinition, and DrawParagraphBordersAndFill flushes them
        /// when the paragraph changes or the page ends.
        /// </summary>
        private ParagraphDefinition renderedParagraph;
        private RectangleF renderedParagraphBorderBounds;

        private RenderMode renderMode;
        private bool renderForPrint;
        private LengthUnit unit = LengthUnit.Pixel;
        /// <summary>
        /// Zero means leave the measuring Graphics at its default PageScale; CreateMeasureGraphics
        /// applies only non-zero values.
        /// </summary>
        private float pageScale = 0;
        /// <summary>
        /// Both counters are advanced by CountHeadings during CalculateSizes and reset by
        /// ClearState only while autoResetCounters is true.
        /// </summary>
        private HeadingCounter headingCounter = new HeadingCounter();
        private HeadingCounter listCounter = new HeadingCounter();
        /// <summary>
        /// Set on the nested header and footer renderers; EvaluatePageCommand returns them for
        /// Page.Number (plus one) and Page.TotalNumber.
        /// </summary>
        private int parentPageIndex;
        private int parentPageCount;
        /// <summary>
        /// Screen transform: drawing translates by offset and then scales by zoom, and
        /// PointFromScreen and the hit tests undo it by subtracting offset and dividing by zoom.
        /// </summary>
        private Point offset;
        private float zoom = 1;
        private FormattedText text = new FormattedText();
        /// <summary>
        /// Cache of pages, lines and parts. It is replaced whenever Text is set, and its version
        /// numbers decide whether Calculate lays out again.
        /// </summary>
        private RenderedTextCache rendering = new RenderedTextCache(null, RenderingType.Paged);

        /// <summary>
        /// Draw bounds in effect at the end of the last Draw; the DrawBounds setter shifts cached
        /// content by the difference from this location.
        /// </summary>
        private RectangleF lastRenderedWithDrawBounds;
        private RectangleF drawBounds;

        /// <summary>
        /// Character positions in the text. DrawSelection turns them into documentCursorBounds,
        /// selectionStartBounds and selectionEndBounds in unzoomed document coordinates.
        /// </summary>
        private int cursorIndex = 0;
        private int selectionStart = 0;
        private int selectionLength = 0;
        private InlineObject selectedObject;
        private RectangleF documentCursorBounds;
        private RectangleF selectionStartBounds;
        private RectangleF selectionEndBounds;
        /// <summary>
        /// Page size used only when the text has no section; SetUpCurrentSection stores it as a
        /// size in millimetres.
        /// </summary>
        private SizeF defaultSize = new Size(840, 1188);
        private RenderedPage currentPage = null;
        /// <summary>
        /// Vertical gap, in pixels, that CreateAndAddPage leaves between the bottom of one page and
        /// the top of the next.
        /// </summary>
        private int spaceBetweenPages = 15;
        private bool autoResetCounters = true;
        /// <summary>
        /// Paragraph last handled by CountHeadings, so each paragraph advances the counters once.
        /// </summary>
        private FormattedParagraph previousParagraph;

        /// <summary>
        /// Section whose DefaultPage, header and footer are used for new pages; ProcessBreak moves
        /// it forward on a section break.
        /// </summary>
        private Section currentSection;
        private int currentSectionIndex;

        #endregion

        #region Properties

        /// <summary>
        /// Chooses the active or inactive highlight colour in DrawSelection, and whether
        /// DrawSelection and DrawCursor draw a cursor at all.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets the default format used for rendering the strings.
        /// </summary>
        public StringFormat DefaultFormat
        {
            get { return defaultFormat; }
        }

        public RenderMode RenderMode
        {
            get { return renderMode; }
            // Keeps the cache's RenderingType in step with the mode (Draft gives Continuous, every
            // other mode gives Paged); the layout itself is not recomputed here.
            set 
            {
                renderMode = value;
                rendering.RenderingType = GetRenderingType();
            }
        }

        public bool RenderForPrint
        {
            get { return renderForPrint; }
            set { renderForPrint = value; }
        }

        public LengthUnit Unit
        {
            get { return unit; }
            set 
            {
                unit = value;
            }
        }

        public float PageScale
        {
            get { return pageScale; }
            set 
            { 
                pageScale = value; 
            }
        }

        public GraphicsUnit GraphicsUnit
        {
            // Maps the four supported LengthUnits; any other value throws NotSupportedException,
            // which reaches CreateMeasureGraphics and Draw when the page unit is not preserved.
            get
            {
                if (unit == LengthUnit.Pixel)
                {
                    return GraphicsUnit.Pixel;
                }
                else if (unit == LengthUnit.Milimeter)
                {
                    return GraphicsUnit.Millimeter;
                }
                else if (unit == LengthUnit.Inch)
                {
                    return GraphicsUnit.Inch;
                }
                else if (unit == LengthUnit.Point)
                {
                    return GraphicsUnit.Point;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public int ParentPageIndex
        {
            get {return parentPageIndex;}
            set {parentPageIndex = value;}
        }
        public int ParentPageCount
        {
            get { return parentPageCount; }
            set { parentPageCount = value; }
        }
        public HeadingCounter HeadingCounter
        {
            get { return headingCounter; }
            set { headingCounter = value; }
        }
        public HeadingCounter ListCounter
        {
            get { return listCounter; }
            set { listCounter = value; }
        }
        public Point Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public float Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }
        public FormattedText Text
        {
            get { return text; }
            // A new cache is built for the new text, discarding every page, line and part cached
            // for the previous one.
            set
            {
                text = value;
                rendering = new RenderedTextCache(text, GetRenderingType());
            }
        }
        public RenderedTextCache Rendering
        {
            get { return rendering; }
            set { rendering = value; }
        }
        public RectangleF LastRenderedWithDrawBounds
        {
            get { return lastRenderedWithDrawBounds; }
        }
        public RectangleF DrawBounds
        {
            get {return drawBounds;}
            // A move only shifts the cached layout by the delta from the last drawn location, for
            // example from (10,20) to (10,50) gives OffsetContent(0,30), with no relayout. A width
            // change calls InvalidateCache on the text, since line breaking depends on the width.
            // A height change does neither.
            set 
            {
                if (value.Location != this.LastRenderedWithDrawBounds.Location)
                {
                    rendering.OffsetContent(new PointF(
                        value.X - LastRenderedWithDrawBounds.X, 
                        value.Y - LastRenderedWithDrawBounds.Y));
                }

                if (value.Width != drawBounds.Width)
                {
                    text.InvalidateCache();
                }

                drawBounds = value;
            }
        }
        public RectangleF TextBounds
        {
            // Returns Rectangle.Empty when nothing has been calculated. Draft gives drawBounds'
            // left, top and width, with the bottom of the last rendered part (truncated to int)
            // used as the height. PrintLayout spans from the first page's top-left to the last
            // page's bottom-right, rounded.
            get
            {
                if (rendering.CalculatedPages.Count == 0)
                {
                    return Rectangle.Empty;
                }
                if (renderMode == RenderMode.Draft)
                {
                    if (rendering.LastRenderedLine == null || rendering.LastRenderedLine.RenderedParts.Count == 0)
                    {
                        return Rectangle.Empty;
                    }
                    int y = (int)rendering.LastRenderedLine.RenderedParts.Last().Bounds.Bottom;
                    return new RectangleF(drawBounds.X, drawBounds.Y, drawBounds.Width, y);
                }
                else if (renderMode == RenderMode.PrintLayout)
                {
                    if (rendering.CalculatedPages == null || rendering.CalculatedPages.Count == 0)
                    {
                        return Rectangle.Empty;
                    }
                    RenderedPage firstPage = rendering.CalculatedPages.First();
                    RenderedPage lastPage = rendering.CalculatedPages.Last();
                    return Rectangle.Round(new RectangleF(
                        firstPage.BoundsPx.X, firstPage.BoundsPx.Y, 
                        lastPage.BoundsPx.Right - firstPage.BoundsPx.X, lastPage.BoundsPx.Bottom - firstPage.BoundsPx.Y));
                }
                return Rectangle.Empty;
            }
        }
        public int CursorIndex
        {
            get { return cursorIndex; }
            set { cursorIndex = value; }
        }
        public int SelectionStart
        {
            get { return selectionStart; }
            set { selectionStart = value; }
        }
        public int SelectionLength
        {
            get { return selectionLength; }
            set { selectionLength = value; }
        }
        public InlineObject SelectedObject
        {
            get { return selectedObject; }
            set 
            {
                selectedObject = value; 
            }
        }
        public RectangleF CursorBounds
        {
            get 
            {
                // Document cursor bounds scaled by zoom and then shifted by offset, giving the
                // caret in the same screen space the control paints in.
                RectangleF offsetedRect = DrawingUtils.OffsetRectangle(DrawingUtils.ZoomRectangle(documentCursorBounds, zoom), offset);
                return offsetedRect;
            }
        }
        private RectangleF DocumentCursorBounds
        {
            get
            {
                return documentCursorBounds;
            }
        }

        public RectangleF SelectionStartBounds
        {
            get { return selectionStartBounds; }
        }
        public RectangleF SelectionEndBounds
        {
            get { return selectionEndBounds; }
        }

        public int CurrentLine
        {
            // Index of the line holding the cursor, counted across all pages in layout order.
            get
            {
               return GetLineIndex(cursorIndex);
            }
        }

        public SizeF DefaultSize
        {
            get { return defaultSize; }
            set { defaultSize = value; }
        }
        
        public int SpaceBetweenPages
        {
            get { return spaceBetweenPages; }
            set { spaceBetweenPages = value; }
        }

        public bool AutoResetCounters
        {
            // When false, heading and list numbering continue across Calculate calls until
            // ResetCounters is called.
            get { return autoResetCounters; }
            set { autoResetCounters = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the TextRenderer class.
        /// </summary>
        public TextRenderer()
        {
            // The measuring format starts as a copy of the drawing format, so setting measurable
            // ranges never changes how text is drawn.
            defaultMeasureFormat = new StringFormat(defaultFormat);
        }

        public TextRenderer(FormattedText target) : this()
        {
            // Goes through the Text setter so a cache bound to this text is created.
            this.Text = target;
        }

        /// <summary>
        /// Calculates the measurements for the text contained in the target TextRenderer.
        /// </summary>
        public void Calculate()
        {
            // Retun if the draw bouland is zero and has to be calculated
            if (renderMode == RenderMode.Draft)
            {
                // In Draft the single page is drawBounds itself, so with a zero width or height
                // there is nothing to lay out and the cache is left untouched.
                if (drawBounds.Width == 0 || drawBounds.Height == 0)
                {
                    return;
                }
            }

            // Layout runs again only when the text's size or position version differs from the one
            // stored in the cache after the last successful layout.
            if (rendering.SizeVersion != text.SizeVersion || rendering.PositionVersion != text.PositionVersion)
            {
                // State is cleared before the measuring Graphics is rebuilt, so renderingY, the
                // counters and the cache start fresh and measuring uses the current Unit and
                // PageScale.
                ClearState();
                CreateMeasureGraphics();

                text.Normalize();

                // The section must exist before AddFirstPage, which reads
                // currentSection.DefaultPage for the page size, margins and header.
                SetUpCurrentSection();
                AddFirstPage();

                // All parts are measured and all headings counted before any line is placed;
                // layout then carries renderingY and currentPage from one paragraph into the next.
                List<RenderedParagraph> paragraphs = CalculateSizes();
                foreach (RenderedParagraph renderedParagraph in paragraphs)
                {
                    this.LayoutParagraph(renderedParagraph);
                }

                // Versions are stored only after layout finishes, so a layout that throws leaves
                // them stale and the next Calculate tries again; the flag stops Draw from
                // calculating again.
                calculated = true;
            
                rendering.PositionVersion = text.PositionVersion;
                rendering.SizeVersion = text.SizeVersion;
            }
        }

        /// <summary>
        /// Calculates the (part) sizes for the all paragraphs.
        /// </summary>
        /// <remarks>
        /// Calculates size of a single parts, unless a rendered part with
        /// the same TextPart is found in the cache.
        /// </remarks>
        public List<RenderedParagraph> CalculateSizes()
        {
            // The result holds one RenderedParagraph per text paragraph, plus one extra paragraph
            // when the last paragraph ends with a line break.
            List<RenderedParagraph> renderedParagraphs = new List<RenderedParagraph>(text.Paragraphs.Count);

            // When the previous paragraph ended in a LineBreak part, that part is measured again
            // and put at the start of the next paragraph as a StartLine part that is not stored in
            // the cache.
            TextPart paragrapTerminator = null;
            foreach (FormattedParagraph p in text.Paragraphs)
            {
                // Counting happens before the paragraph's parts are updated, so a
                // Document.HeadingNumber field evaluated in UpdatePart sees the number of its own
                // heading.
                CountHeadings(p.Parts.First());
                RenderedParagraph renderedParagraph = new RenderedParagraph(p);
                renderedParagraphs.Add(renderedParagraph);
                if (paragrapTerminator != null)
                {
                    RenderedPart terminatorRenderedPart = new RenderedPart(paragrapTerminator);
                    terminatorRenderedPart.StartLine = true;
                    terminatorRenderedPart.Size = CalculateSize(terminatorRenderedPart);
                    renderedParagraph.Add(terminatorRenderedPart);
                }

                foreach (TextPart renderedTextPart in p.Parts)
                {
                    // Template fields evaluated at rendering get fresh generated text before the
                    // cache lookup and any measuring.
                    UpdatePart(renderedTextPart);
                    RenderedPart renderedPart = rendering.GetRenderedPart(renderedTextPart);
                    // A cached part is reused only when its SizeVersion matches the TextPart's; a
                    // stale one is dropped from the cache and measured again.
                    if (renderedPart != null && renderedPart.SizeVersion != renderedTextPart.SizeVersion)
                    {
                        rendering.RemoveRenderedPart(renderedPart);
                        renderedPart = null;
                    }
                    if (renderedPart == null)
                    {
                        // Parts measured here get their descent from the text's default style and
                        // are stored both in the paragraph and in the cache for later
                        // calculations.
                        renderedPart = new RenderedPart(renderedTextPart);
                        renderedPart.Size = CalculateSize(renderedPart);
                        renderedPart.UpdateDescent(text.DefaultStyle);
                        renderedParagraph.Add(renderedPart);
                        rendering.AddRenderedPart(renderedPart);
                    }
                    else
                    {
                        // The flag is cleared on reused parts because it is set again below on
                        // exactly one part per paragraph.
                        renderedPart.IsFirstInParagraph = false;
                        renderedParagraph.Add(renderedPart);
                    }
                }
                // Marks the first part that is not a carried-over terminator; DrawParts draws the
                // bullet or list number before this part.
                renderedParagraph.Parts.FirstOrDefault(x => !x.StartLine).IsFirstInParagraph = true;
                if (p.Parts.Last().Type == TextPartType.LineBreak)
                {
                    paragrapTerminator = p.Parts.Last();
                }
                else
                {
                    paragrapTerminator = null;
                }
            }
            // A final paragraph ending in a line break gets an extra paragraph holding only that
            // break, using the last FormattedParagraph so its definition and spacing apply.
            if (paragrapTerminator != null)
            {
                RenderedParagraph renderedParagraph = new RenderedParagraph(this.text.Paragraphs.Last());
                renderedParagraphs.Add(renderedParagraph);
                RenderedPart terminatorRenderedPart = new RenderedPart(paragrapTerminator);
                terminatorRenderedPart.StartLine = true;
                terminatorRenderedPart.Size = CalculateSize(terminatorRenderedPart);
                renderedParagraph.Add(terminatorRenderedPart);
            }
            return renderedParagraphs;
        }

        private bool IsBreak(TextPart part)
        {
            // Section, page and line breaks end a line; ParagraphBreak is not counted here.
            if (part.Type == TextPartType.SectionBreak)
            {
                return true;
            }
            if (part.Type == TextPartType.PageBreak)
            {
                return true;
            }
            if (part.Type == TextPartType.LineBreak)
            {
                return true;
            }
            return false;
        }

        private bool ProcessBreak(TextPart part, ref List<RenderedTextLine> lines)
        {
            // A section break switches to the next section only if the definition has one, and it
            // does not start a page; the new section's page is used by the next CreateAndAddPage.
            if (part.Type == TextPartType.SectionBreak)
            {
                currentSectionIndex++;
                if (this.text.Definition != null && this.text.Definition.Sections.Count > this.currentSectionIndex)
                {
                    this.currentSection = this.text.Definition.Sections[this.currentSectionIndex];
                }
                return true;
            }
            else if (part.Type == TextPartType.PageBreak)
            {
                // Lines gathered so far go to the page being closed, and the caller's list is
                // replaced through ref so it fills a fresh list for the new page.
                currentPage.RenderedLines.AddRange(lines);
                lines = new List<RenderedTextLine>();
                this.CreateAndAddPage();
                return true;
            }
            else if (part.Type == TextPartType.LineBreak)
            {
                // A line break needs no further action, because GetNextParts has already ended the
                // line at it.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calculates the size of the part of text.
        /// </summary> 
        private SizeF CalculateSize(RenderedPart part)
        {
            TextPart textPart = part.TextPart;
            // Plain text and Marked parts are measured even when they carry an inline object; any
            // other inline object uses its own Size.
            if (textPart.InlineObject == null || textPart.Type == TextPartType.Marked)
            {
                #region non inline object

                if (textPart.Type == TextPartType.LineBreak)
                {
                    // A line break is 1 wide and one font height tall, rounded up, so an empty
                    // line still has height.
                    return new SizeF(1, (float)Math.Ceiling(GetStyle(textPart).Font.Height * 1f));
                }
                if (textPart.Text == FormattedText.Tab)
                {
                    // A tab starts at a fixed width of 30; AdjustLineLayout later widens it to the
                    // tab stop.
                    return new SizeF(30, (float)Math.Ceiling(GetStyle(textPart).Font.Height * 1f));
                }
                return MeasureText(measureGraphics, part);
                #endregion
            }
            else
            {
                return textPart.InlineObject.Size;
            }
        }
        
        public void LayoutParagraph(RenderedParagraph renderedParagraph)
        {
            // The available width is read once per paragraph from the page that is current when
            // the paragraph starts.
            float innerBoundsWidth = currentPage.InnerBoundsPx.Width;
            
            RenderedPart lastTextPart = renderedParagraph.Parts.LastOrDefault();
            int lastPartToIndex = -1;
            if (lastTextPart != null)
            {
                // The last part's ToIndex is how a line is recognised as the paragraph's last
                // line, which turns justification off for it.
                lastPartToIndex = lastTextPart.ToIndex;
            }

            List<RenderedTextLine> pageLines = new List<RenderedTextLine>();
            int lineNum = 0;

            // Space before the paragraph moves the running y down before the first line is placed.
            renderingY += renderedParagraph.Paragraph.Definition.SpaceBeforeInPixels;

            TextPart breakPart;
            do
            {
                // The first-line indent applies while pageLines is still empty; the indent fields
                // are shared with AdjustLineLayout and CalculateAlignment.
                ApplyParagraphIndent(renderedParagraph.Paragraph.Definition, pageLines.Count == 0);

                breakPart = null;
                // lineNum is an index into the paragraph's parts, not a line count; GetNextParts
                // moves it past the parts it took and reports any break part that ended the line.
                List<RenderedPart> lineParts = GetNextParts(renderedParagraph.Parts, innerBoundsWidth - bothIndents, ref lineNum, out breakPart);
                // For the first line the index is 0, for the second the index is the + the number of characters in the first line
                if (lineParts.Count > 0)
                {
                    RenderedTextLine renderedLine = new RenderedTextLine();
                    renderedLine.Paragraph = renderedParagraph.Paragraph.Definition;
                    // A line is the paragraph's first when no earlier line of this paragraph sits
                    // in pageLines.
                    renderedLine.IsParagraphFirstLine = pageLines.Count == 0;
                    renderedLine.IsParagraphLastLine = lineParts.LastOrDefault().ToIndex == lastPartToIndex;
                    renderedLine.RenderedParts.AddRange(lineParts);
                    // Height, descent and width must be known before AdjustLineLayout, which uses
                    // them for the baseline, alignment and justification.
                    CalculateLineAttributes(renderedLine);

                    AdjustLineLayout(renderedLine, renderedParagraph.Paragraph.Definition);

                    // In print layout a line whose bottom passes the page's inner bottom moves to
                    // a new page, and it is shifted so its top sits on the new page's inner top.
                    if (CheckEndOfPage(renderedLine))
                    {
                        currentPage.RenderedLines.AddRange(pageLines);
                        pageLines = new List<RenderedTextLine>();
                        this.CreateAndAddPage();
                        renderedLine.Offset(0, currentPage.InnerBoundsPx.Y - renderedLine.Bounds.Y);
                    }

                    pageLines.Add(renderedLine);
                    // Each line goes both into the page's list and into the cache's flat line
                    // list, which selection and hit-testing walk.
                    rendering.AddLine(renderedLine);

                    renderedLine.ParentPage = currentPage;
                    // The next line starts at this line's bottom, which already includes the
                    // paragraph's line spacing.
                    renderingY = renderedLine.Bounds.Bottom;
                }

                if (breakPart != null)
                {
                    // The break is handled after the line is stored, so a page break flushes that
                    // line to the old page before opening the new one.
                    ProcessBreak(breakPart, ref pageLines);
                }
            }
            while (!(lineNum >= renderedParagraph.Parts.Count)); // Lines are not calculated further if we reached the end of the paragraph

            // Space after the paragraph is added after its last line, before the next paragraph
            // starts.
            renderingY += renderedParagraph.Paragraph.Definition.SpaceAfterInPixels;

            // Lines not yet flushed by a page change go to whichever page is current at the end of
            // the paragraph.
            currentPage.RenderedLines.AddRange(pageLines);
        }

        private bool CheckEndOfPage(RenderedTextLine line)
        {
            // Only print layout splits content into pages; Draft keeps one continuous page.
            if (renderMode == RenderMode.PrintLayout)
            {
                if (line.Bounds.Bottom > currentPage.InnerBoundsPx.Bottom)
                {
                    return true;
                }
            }
            return false;
        }

        private void ApplyParagraphIndent(ParagraphDefinition paragraphDefinition, bool firstLine)
        {
            if (firstLine)
            {
                if (paragraphDefinition.IsListPart())
                {
                    this.lineIndent = paragraphDefinition.LeftIndentInPixels;
                }
                else
                {
                    this.lineIndent = paragraphDefinition.FirstLineIndentInPixels;
                }
            }
            else
            {
                this.lineIndent = paragraphDefinition.LeftIndentInPixels;
            }
            this.bothIndents = this.lineIndent + paragraphDefinition.RightIndentInPixels;
        }

        private void AdjustLineLayout(RenderedTextLine line, ParagraphDefinition paragraph)
        {
            // An empty line has nothing to position.
            if (line.RenderedParts.Count == 0)
            {
                return;
            }

            // Alignment comes first because it sets AlignmentXOffset and WordOffset, which are
            // used below.
            this.CalculateAlignment(line, paragraph);
            
            // Baseline measured from the line's top: line height minus the largest descent.
            float lineBaseLine = line.LineHeight - line.LineDescent;

            // Parts start at the page's inner left, plus the alignment shift, plus the indent for
            // this line.
            float currentXPosition = currentPage.InnerBoundsPx.Left + line.AlignmentXOffset + lineIndent;
            RenderedPart lastPart = line.RenderedParts.Last();
            // Justification space is added only after the last tab on the line, so columns set by
            // tabs stay put.
            int commandWordCount = line.RenderedParts.Count(p => p.TextPart.Text == FormattedText.Tab);
            int commandWordCountIndex = 0;

            foreach (RenderedPart renderedPart in line.RenderedParts)
            {
                bool last = lastPart == renderedPart;
                float additionalWordOffset = 0;

                TextPart textPart = renderedPart.TextPart;

                // Each part is placed so its baseline meets the line baseline. Example: line
                // height 20 and descent 4 give baseline 16; a part of height 14 and descent 3 gets
                // y = renderingY + 5, and its own baseline lands at 5 + 11 = 16.
                renderedPart.Location = new PointF(currentXPosition, renderingY - renderedPart.Bounds.Height + renderedPart.Descent + lineBaseLine);

                if (textPart.Text == FormattedText.Tab)
                {
                    // offset from left
                    float marginOffset = this.currentPage.Page.GetMargins(LengthUnit.Pixel).Left;

                    float tabX = currentXPosition - marginOffset - currentPage.BoundsPx.X;
                    float nextTab = paragraph.GetNextTab(tabX).OffsetInPixels;
                    // The tab's width becomes the OffsetInPixels of the stop returned by
                    // GetNextTab, and both Bounds and LineBounds take it so the next part starts
                    // after it.
                    float tabWidth = nextTab;
                    renderedPart.LineBounds = new RectangleF(renderedPart.Bounds.X, renderingY, tabWidth, line.LineHeight);
                    renderedPart.Bounds = new RectangleF(renderedPart.Bounds.X, renderedPart.Bounds.Y, tabWidth, renderedPart.Bounds.Height);
                    commandWordCountIndex++;
                }
                else
                {
                    // Justification space goes after every breakable part except the last, once
                    // all tabs are passed. LineBounds is widened by the same amount, so selection
                    // and hit-testing cover the gap while Bounds keeps the measured width.
                    if (!last && textPart.CanBreakAfter && commandWordCountIndex == commandWordCount && textPart.Text != FormattedText.Tab)
                    {
                        additionalWordOffset = line.WordOffset;
                    }
                    renderedPart.LineBounds = new RectangleF(renderedPart.Bounds.X, renderingY, renderedPart.Bounds.Width + additionalWordOffset, line.LineHeight);
                }
                // The x advance uses the part's width after any tab widening plus any added word
                // space.
                currentXPosition += renderedPart.Width;
                currentXPosition += additionalWordOffset;
            }

            // A line spans from its first part to the page's inner right edge, and is LineHeight ×
            // LineSpacing tall, which is what moves renderingY between lines.
            float x = line.RenderedParts.FirstOrDefault().X;
            line.Bounds = RectangleF.FromLTRB(x, renderingY,
                currentPage.InnerBoundsPx.Right,
                renderingY + line.LineHeight * paragraph.LineSpacing);

            // The start point ignores alignment and keeps only the page's inner left plus the
            // indent.
            line.StartContextX = currentPage.InnerBoundsPx.Left + lineIndent;
            line.StartContextY = renderingY;
        }

        private List<RenderedPart> GetNextParts(List<RenderedPart> renderedParts, float maxWidth, 
            ref int startFrom, out TextPart breakPart)
        {
            // Greedy fill: parts gather in pendingParts until a part that allows a break after it
            // commits them to lineParts. Example with width 100: "Hello " (40, breakable) commits,
            // "wor" (30) waits, and "ld " (40) would reach 110, so the line is ["Hello "] and the
            // next one starts at "wor".
            List<RenderedPart> lineParts = new List<RenderedPart>();
            List<RenderedPart> pendingParts = new List<RenderedPart>();
            float currentLineWidth = 0;
            int lineStart = startFrom;
            bool breakFound = false;
            bool endOfLine = false;
            breakPart = null;
            for (int i = startFrom; i < renderedParts.Count; i++)
            {
                RenderedPart renderedPart = renderedParts[i];
                // Overflow is tested before the part is added, so a part that does not fit stays
                // for the next line.
                if (currentLineWidth + renderedPart.Width > maxWidth)
                {
                    endOfLine = true;
                    break;
                }

                pendingParts.Add(renderedPart);

                if (renderedPart.TextPart.CanBreakAfter)
                {
                    lineParts.AddRange(pendingParts);
                    pendingParts.Clear();
                    // startFrom always points just past the last committed part, which is where
                    // the next line resumes after an overflow.
                    startFrom = i + 1;
                }

                currentLineWidth += renderedPart.Width;

                // A break part ends the line and is removed again as the last element, so breaks
                // never sit inside a line's parts; the test compares i with startFrom as it stands
                // after any commit above.
                if (i != startFrom && IsBreak(renderedPart.TextPart))
                {
                    breakPart = renderedPart.TextPart;
                    lineParts.AddRange(pendingParts);
                    lineParts.RemoveAt(lineParts.Count - 1);
                    pendingParts.Clear();
                    startFrom = i + 1;
                    endOfLine = true;
                    breakFound = true;
                    break;
                }
            }
            // With no overflow and no break, the rest of the paragraph fits and pending parts join
            // the line.
            if (!endOfLine)
            {
                if (pendingParts.Count > 0)
                {
                    lineParts.AddRange(pendingParts);
                }
            }
            // Nothing committed means a run without a break point is wider than the line: the
            // uncommitted parts are kept and the part that overflowed is cut, its fitting front
            // piece joining the line.
            if (lineParts.Count == 0)
            {
                if (lineStart < renderedParts.Count && !breakFound)
                {
                    lineParts.AddRange(pendingParts);
                    lineParts.Add(GetPartOfNextWord(renderedParts, lineStart + pendingParts.Count, maxWidth - currentLineWidth));
                    // Resumes after the first piece; the second piece was inserted into the list
                    // right behind it, so it opens the next line.
                    startFrom = lineStart + 1 + pendingParts.Count;
                }
            }

            if (!endOfLine)
            {
                // Without an overflow or break the whole paragraph has been used.
                startFrom = renderedParts.Count;
            }
            if (lineStart == startFrom)
            {
                // Guarantees the index moves forward even when nothing could be placed, so
                // LayoutParagraph cannot loop forever.
                startFrom = startFrom + 1;
            }
            return lineParts;
        }

        private RenderedPart GetPartOfNextWord(List<RenderedPart> renderedParts, int startFrom, float maxWidth)
        {
            // Binary search for the longest prefix of this part that fits maxWidth, measuring
            // prefixes of the part's own character slice.
            RenderedPart renderedPart = renderedParts[startFrom];
            TextStyle style = GetStyle(renderedPart.TextPart);

            string text = renderedPart.TextPart.Text.Substring(
                renderedPart.FromChar, renderedPart.ToChar - renderedPart.FromChar + 1);

            int fromIndex = 0;
            int toIndex = text.Length;
            int index = (fromIndex + toIndex) / 2;

            // A single character cannot be split and is returned whole, even if too wide.
            if (text.Length <= 1)
            {
                return renderedPart;
            }
            while (true)
            {
                float width = MeasureText(measureGraphics, text, style, index).Width;
                // The search stops when the bounds meet or are adjacent. Example with 10
                // characters of which 6 fit: index 5 fits, 7 does not, 6 fits, then bounds 6 and 7
                // stop the search with index 6, giving characters 0 to 5 in the first piece.
                if (fromIndex == toIndex || Math.Abs(fromIndex - toIndex) == 1)
                {
                    // At least one character goes in the first piece, so the line always takes
                    // something.
                    if (index == 0)
                    {
                        index = 1;
                    }

                    // The first piece covers FromChar up to FromChar + index - 1 and is measured
                    // and given a descent like any new part.
                    RenderedPart firstPart = new RenderedPart(renderedPart.TextPart);
                    firstPart.FromChar = renderedPart.FromChar;
                    firstPart.ToChar = renderedPart.FromChar + index - 1;
                    firstPart.Size = CalculateSize(firstPart);
                    firstPart.UpdateDescent(this.text.DefaultStyle);

                    RenderedPart secondPart = new RenderedPart(renderedPart.TextPart);
                    secondPart.FromChar = renderedPart.FromChar + index;
                    secondPart.Bounds = renderedPart.Bounds;
                    secondPart.Size = CalculateSize(secondPart);
                    secondPart.UpdateDescent(this.text.DefaultStyle);

                    // The original part is replaced in the caller's list by the two pieces, so the
                    // paragraph's part list grows by one.
                    int partIndex = renderedParts.IndexOf(renderedPart);
                    renderedParts.Remove(renderedPart);
                    renderedParts.Insert(partIndex, firstPart);
                    renderedParts.Insert(partIndex + 1, secondPart);

                    return firstPart;
                }
                if (width < maxWidth)
                {
                    fromIndex = index;
                }
                else
                {
                    toIndex = index;
                }
                index = (fromIndex + toIndex) / 2;
            }
        }

        private void ClearState()
        {
            // renderingY restarts at zero; the counters reset only when AutoResetCounters is true;
            // the cache is emptied of pages, lines and parts.
            renderingY = 0;
            if (autoResetCounters)
            {
                headingCounter.Reset();
                listCounter.Reset();
            }
            rendering.Clear();
        }

        public void ResetCounters()
        {
            // Resets both counters regardless of AutoResetCounters.
            headingCounter.Reset();
            listCounter.Reset();
        }

        private bool ElementForEvaluation(TextPart part)
        {
            // True only for a template inline element whose element is marked for evaluation at
            // rendering time.
            if (part.InlineObject is TemplateInlineElement &&
                ((TemplateInlineElement)part.InlineObject).Element.EvaluateAtRendering)
            {
                return true;
            }
            return false;
        }
        
        private void CalculateAlignment(RenderedTextLine line, ParagraphDefinition paragraph)
        {
	        // Left alignment keeps both values at zero; the others work from the space the line
	        // leaves inside the page's inner width minus both indents.
	        float wordOffset = 0; 
			int alignment = 0;

			// Align text
            // If you check for ScreenLayout than the drawing area's border is the paper boundary
			if (paragraph.HorizontalAlignment == HorizontalAlignment.Right) 
			{
				// Right alignment shifts by the whole leftover width; centre alignment shifts by
				// half of it, truncated to int.
				alignment = (int)(this.currentPage.InnerBoundsPx.Width - line.LineWidth - this.bothIndents);
			} 
			else if (paragraph.HorizontalAlignment == HorizontalAlignment.Center) 
			{
				alignment = (int) ((this.currentPage.InnerBoundsPx.Width - line.LineWidth - this.bothIndents) / 2);
			} 
			else if (paragraph.HorizontalAlignment == HorizontalAlignment.Justified && !line.IsParagraphLastLine) 
			{
				// Justification applies to every line but the paragraph's last. wordCount starts
				// at -1 so that n breakable parts give n - 1 gaps, and a tab restarts the count
				// because only parts after the last tab are stretched.
				int wordCount = -1;
				float lastTabX = 0;
				float partsX = 0;

				foreach (RenderedPart renderedPart in line.RenderedParts) 
				{
					if (renderedPart.TextPart.Text == FormattedText.Tab)
					{
						wordCount = -1;
						partsX += (int)paragraph.GetNextTab(partsX).OffsetInPixels;
						lastTabX = partsX;
					}
					else
					{
						if (renderedPart.TextPart.CanBreakAfter) 
						{
							wordCount++;
						}
						partsX += renderedPart.Bounds.Width;
					}
				}
				// If the last part does not end in a break point it still counts as a word, adding
				// one gap. Example: "a ", "b ", "c" gives 2 gaps.
				if (!line.RenderedParts.LastOrDefault().TextPart.CanBreakAfter) 
				{
					wordCount++;
				}
				// Leftover space shared among gaps: inner width minus the text width minus the
				// indents in effect for this line. Example: width 500, text 380, no indents and 2
				// gaps give 60 per gap.
				if (wordCount > 0) 
				{
					wordOffset = (float)(this.currentPage.InnerBoundsPx.Width - lastTabX - (partsX - lastTabX) - 
						(line.IsParagraphFirstLine ? (paragraph.FirstLineIndentInPixels - paragraph.LeftIndentInPixels) : 0f)
						- paragraph.RightIndentInPixels - paragraph.LeftIndentInPixels) / wordCount;
				}
				// A justified line reports the full available width, which ProcessParagraphLine
				// uses as the width of the paragraph's background.
				line.LineWidth = this.currentPage.InnerBoundsPx.Width - 
					paragraph.RightIndentInPixels - paragraph.LeftIndentInPixels - 
					(line.IsParagraphFirstLine?(paragraph.FirstLineIndentInPixels 
						- paragraph.LeftIndentInPixels) : 0);
			}
            line.WordOffset = wordOffset;
            line.AlignmentXOffset = alignment;
        }

		/// <summary>
		/// Computes the line height, descent and width.
		/// </summary>
		private void CalculateLineAttributes(RenderedTextLine line)
		{
			// Height and descent are the largest over the parts; the width leaves out section,
			// paragraph and page break parts.
			float lineHeight = 0;
			float lineDescent = 0;
			float lineWidth = 0;
			
			foreach (RenderedPart textPart in line.RenderedParts)
			{
				// Each part gets a back-reference to its line.
				textPart.Line = line;
                if (textPart.TextPart.Type != TextPartType.SectionBreak
                    && textPart.TextPart.Type != TextPartType.ParagraphBreak
                    && textPart.TextPart.Type != TextPartType.PageBreak)
				{
					lineWidth += textPart.Width;
				}
				
				if (textPart.Height > lineHeight)
				{		
					lineHeight = textPart.Height;
				}

                if (textPart.Descent > lineDescent)
                {
                    lineDescent = textPart.Descent;
                }
			}

            foreach (RenderedPart textPart in line.RenderedParts)
            {
                // A single template element evaluated at rendering marks the whole line as
                // dynamic.
                if (ElementForEvaluation(textPart.TextPart))
                {
                    line.HasDynamicParts = true;
                    break;
                }
            }

            line.LineHeight = lineHeight;
            line.LineDescent = lineDescent;
			line.LineWidth = lineWidth;
		}

		/// <summary>
		/// Prepares the heading number for the given heading level.
		/// </summary>
		private void CountHeadings(TextPart lastPart)
		{
			// The part passed in is the first part of its paragraph; each paragraph is counted
			// once however often it is seen.
			if (this.previousParagraph != lastPart.Paragraph)
			{
				int level = lastPart.Paragraph.Definition.GetHeadingLevel();
				// A heading level of -1 means not a heading; headings advance the heading counter
				// and leave the list counter alone.
				if (level != -1)
				{
					this.headingCounter.IncrementHeading(level);
				}
                else if(lastPart.Paragraph.Definition.ParagraphType == ParagraphType.NumberedList)
                {
                    this.listCounter.IncrementHeading(0);
                    SetListNumber(lastPart.Paragraph.Definition);
                }
                else if (lastPart.Paragraph.Definition.ParagraphType == ParagraphType.NewNumberedList)
                {
                    this.listCounter.Reset();
                    this.listCounter.IncrementHeading(0);
                    SetListNumber(lastPart.Paragraph.Definition);
                }
				this.previousParagraph = lastPart.Paragraph;
			}
		}

        private void SetListNumber(ParagraphDefinition paragraph)
        {
            // The level-0 list counter is formatted as digits, Roman numerals or letters in the
            // case the NumberingType asks for, with a trailing period; any other type leaves an
            // empty ListNumber.
            string listNumber = "";
            if (paragraph.NumberingType == NumberingType.Numbers)
            {
                listNumber = this.listCounter.GetHeadingNumber(0) + ".";
            }
            else if (paragraph.NumberingType == NumberingType.SmallRoman)
            {
                listNumber = ConversionUtils.ToRoman(this.listCounter.GetCounterNumber(0)).ToLower() + ".";
            }
            else if (paragraph.NumberingType == NumberingType.CapitalRoman)
            {
                listNumber = ConversionUtils.ToRoman(this.listCounter.GetCounterNumber(0)).ToUpper() + ".";
            }
            else if (paragraph.NumberingType == NumberingType.SmallLetters)
            {
                listNumber = ConversionUtils.ToLetters(this.listCounter.GetCounterNumber(0)).ToLower() + ".";
            }
            else if (paragraph.NumberingType == NumberingType.CapitalLetters)
            {
                listNumber = ConversionUtils.ToLetters(this.listCounter.GetCounterNumber(0)).ToUpper() + ".";
            }
            paragraph.ListNumber = listNumber;
        }
 
        private void CreateAndAddPage()
        {
            // New pages stack below the previous one at the same x, spaceBetweenPages apart, using
            // the page of the section current at that moment.
            RenderedPage lastPage = this.currentPage;
            currentPage = new RenderedPage(currentSection.DefaultPage, 
                lastPage.BoundsPx.X, lastPage.BoundsPx.Bottom + spaceBetweenPages, this.currentSection.DefaultPage.Unit);
            AddNewPage(currentPage);
        }

        private RenderedPage GetFirstChangedPage()
        {
            // Returns the first page in cache order whose WasChanged is set, or null.
            foreach (RenderedPage page in this.rendering.CalculatedPages)
            {
                if (page.WasChanged)
                {
                    return page;
                }
            }
            return null;
        }

        private RenderedPage AddFirstPage()
        {
            // In print layout the first page is centred across the draw width and clamped at zero.
            // Example: draw width 1000 and page width 800 px give a left edge of 100.
            if (renderMode == RenderMode.PrintLayout)
            {
                float leftStart = drawBounds.Width / 2 - this.currentSection.DefaultPage.Unit.ConvertTo(
                    LengthUnit.Pixel, this.currentSection.DefaultPage.Size.Width) / 2;
                if (leftStart < 0)
                {
                    leftStart = 0;
                }
                currentPage = new RenderedPage(this.currentSection.DefaultPage, 
                    leftStart, 0, this.currentSection.DefaultPage.Unit);
                AddNewPage(currentPage);
            }
            else
            {
                // In Draft the page is the draw bounds themselves, in the renderer's current unit.
                currentPage = new RenderedPage(drawBounds.X, drawBounds.Y, drawBounds.Width, drawBounds.Height, this.unit);
                AddNewPage(currentPage);
            }
            currentPage.WasChanged = true;
            return currentPage;
        }

        private void AddNewPage(RenderedPage page)
        {
            // Index is the page's position in the cache, counted before it is added.
            page.Index = rendering.CalculatedPages.Count;
            page.Page = this.currentSection.DefaultPage;
            // Header and footer start with empty bounds; only AddHeader and AddFooter give them a
            // size, and DrawPage draws them only where their bounds meet the clip.
            page.Header = new RenderedPageSection(currentSection.Header, RectangleF.Empty);
            page.Footer = new RenderedPageSection(currentSection.Footer, RectangleF.Empty);
            rendering.CalculatedPages.Add(page);
            // Layout on the new page begins at its inner top.
            renderingY = page.InnerBoundsPx.Top;

            // Draft renderers never build headers or footers; this is what stops the nested Draft
            // renderers used for them from recursing.
            if (renderMode != RenderMode.Draft)
            {
                // The page count passed is the number of pages created so far, this one included.
                AddHeader(page, page.Index, rendering.CalculatedPages.Count);
                AddFooter(page, page.Index, rendering.CalculatedPages.Count);
            }
        }

        private void SetUpCurrentSection()
        {
            // The first section of the definition is used when there is one.
            this.currentSection = null;
            currentSectionIndex = 0;
            if (this.text.Definition != null && text.Definition.Sections.Count > 0)
            {
                currentSection = text.Definition.Sections[0];
            }

            // Without a section, a default section is built from defaultSize with 20 margins and
            // 15 header and footer offsets in millimetres, and it is added to the text's
            // definition, creating the definition if needed.
            if (currentSection == null)
            {
                currentSection = new Section(text);
                currentSection.DefaultPage = new DefinitionPage();
                currentSection.DefaultPage.Unit = LengthUnit.Milimeter;
                currentSection.DefaultPage.Size = new SizeF(this.defaultSize.Width, this.defaultSize.Height);
                currentSection.DefaultPage.Margins = new Margins(20f);
                currentSection.DefaultPage.HeaderOffset = 15;
                currentSection.DefaultPage.FooterOffset = 15;
                if (text.Definition == null)
                {
                    text.Definition = new DocumentDefinition();
                }
                text.Definition.Sections.Add(currentSection);
            }
        }

        private void AddHeader(RenderedPage page, int pageIndex, int pageCount)
        {
            // Nothing happens unless the section has a header with text.
            if (currentSection != null && currentSection.Header != null && currentSection.Header.Text != null)
            {
                // The header is laid out as its own document, as wide as the page's inner area and
                // as tall as the page's HeaderOffset value.
                RectangleF headerBounds = new RectangleF(0, 0, page.InnerBoundsPx.Width, page.Page.HeaderOffset);

                TextRenderer renderer = new TextRenderer();
                renderer.ParentPageIndex = pageIndex;
                renderer.ParentPageCount = pageCount;
                // Important!
                renderer.RenderMode = RenderMode.Draft;
                renderer.Offset = offset;
                renderer.DrawBounds = Rectangle.Round(headerBounds);
                // A copy of the header text is rendered, so page fields are evaluated without
                // changing the section's own header.
                renderer.Text = FormattedText.Copy(currentSection.Header.Text);
                renderer.Calculate();
                RenderedTextCache cache = renderer.Rendering;
                // The nested layout starts at (0,0), so these parts are relative to the header;
                // DrawPage translates to the header bounds before drawing them.
                if (cache.CalculatedPages.Count > 0)
                {
                    page.HeaderParts = cache.GetRenderedParts();
                }

                // The header sits directly above the inner area, with its height converted to
                // pixels from HeaderOffset at the current DPI.
                float headerHeightPixels = page.Unit.GetPrecisePixels(page.Page.HeaderOffset, DrawingUtils.GetCurrentDpi());
                page.Header.Bounds = new RectangleF(page.InnerBoundsPx.X,
                    page.InnerBoundsPx.Y - headerHeightPixels,
                    page.InnerBoundsPx.Width,
                    headerHeightPixels);
            }
        }

        private void AddFooter(RenderedPage page, int pageIndex, int pageCount)
        {
            // Footer layout works as the header does, using FooterOffset, with the footer placed
            // directly below the inner area.
            if (currentSection != null && currentSection.Footer != null && currentSection.Footer.Text != null)
            {
                RectangleF footerBounds = new RectangleF(0, 0, page.InnerBoundsPx.Width, page.Page.FooterOffset);

                TextRenderer renderer = new TextRenderer();
                // Important!
                renderer.RenderMode = RenderMode.Draft;
                renderer.ParentPageIndex = pageIndex;
                renderer.ParentPageCount = pageCount;
                renderer.Offset = offset;
                renderer.DrawBounds = Rectangle.Round(footerBounds);
                renderer.Text = FormattedText.Copy(currentSection.Footer.Text);
                renderer.Calculate();
                RenderedTextCache cache = renderer.Rendering;
                if (cache.CalculatedPages.Count > 0)
                {
                    page.FooterParts = cache.GetRenderedParts();
                }

                float footerHeightPixels = page.Unit.GetPrecisePixels(page.Page.FooterOffset, DrawingUtils.GetCurrentDpi());
                page.Footer.Bounds = new RectangleF(
                    page.InnerBoundsPx.X,
                    page.InnerBoundsPx.Bottom,
                    page.InnerBoundsPx.Width,
                    footerHeightPixels);
            }
        }

        private void UpdatePart(TextPart renderedPart)
        {
            // Only template elements marked for evaluation at rendering get generated text; an
            // unknown command stores null.
            if (renderedPart.InlineObject is TemplateInlineElement &&
                ((TemplateInlineElement)renderedPart.InlineObject).Element.EvaluateAtRendering &&
                ((TemplateInlineElement)renderedPart.InlineObject).Element is TemplateElement)
            {
                TemplateElement element = (TemplateElement)((TemplateInlineElement)renderedPart.InlineObject).Element;
                string shownText = this.EvaluatePageCommand(renderedPart, element.Command);
                renderedPart.GeneratedText = shownText;
            }
        }

        private string EvaluatePageCommand(TextPart renderedPart, string command)
        {
            // Page numbers shown are one-based: parentPageIndex 0 gives "1".
            if (command == ("Page.Number"))
            {
                return (this.parentPageIndex + 1).ToString();
            }
            else if (command == ("Page.TotalNumber"))
            {
                return (this.parentPageCount).ToString();
            }
            else if (command == "Document.HeadingNumber")
            {
                // A heading number field outside a heading paragraph shows "0".
                if (renderedPart.Paragraph.Definition.GetHeadingLevel() < 0)
                {
                    return "0";
                }
                else
                {
                    return this.headingCounter.GetHeadingNumber(renderedPart.Paragraph.Definition.GetHeadingLevel());
                }
            }
            return null;
        }

        public SizeF MeasureText(Graphics g, RenderedPart part)
        {
            // Measures the part's whole text.
            return MeasureText(g, part, part.Text.Length);
        }

        private SizeF MeasureText(Graphics g, RenderedPart part, int lastCharIndex)
        {
            TextPart textPart = part.TextPart;
            // Null text measures as empty; tabs and inline objects that are not Marked keep their
            // stored Size, which matters when GetPartialWidth asks for part of them.
            if (part.Text == null)
            {
                return SizeF.Empty;
            }
            if (part.Text == FormattedText.Tab)
            {
                return part.Size;
            }
            if (textPart.Type != TextPartType.Marked && textPart.InlineObject != null)
            {
                return part.Size;
            }
            return MeasureText(g, part.Text, GetStyle(textPart), lastCharIndex);
        }

        /// <summary>
        /// Measures the size of the target string.
        /// </summary>
        /// <param name="g">The Graphics object to use for measuring.</param>
        /// <param name="text">The string to measure.</param>
        /// <param name="style">The style to use for measuring.</param>
        /// <returns>The measured size</returns>
        private SizeF MeasureText(Graphics g, string text, TextStyle style, int lastCharIndex)
        {
            // we set the measurable character range as the range between
            // the from and to in the target portion
            CharacterRange[] characterRanges =
                { 
                    new CharacterRange(0, lastCharIndex)
                };

            // The single range covers characters 0 to lastCharIndex - 1, so the same call gives
            // full widths and the prefix widths used for caret placement and word splitting.
            defaultMeasureFormat.SetMeasurableCharacterRanges(characterRanges);

            Font usedFont = style != null ? style.Font ?? defaultFont : defaultFont;

            // measure the measurable range
            Region[] regions = g.MeasureCharacterRanges(
                text,
                usedFont,
                measureRectangle,
                defaultMeasureFormat);

            SizeF TempSize;
            // When no region comes back, empty text falls back to 1 by the font height and other
            // text to MeasureString.
            if (regions.Length != 0)
            {
                Region region = regions[0];
                TempSize = region.GetBounds(g).Size;
            }
            else
            {
                if (text == string.Empty)
                {
                    TempSize = new Size(1, usedFont.Height);
                }
                else
                {
                    TempSize = g.MeasureString(text, usedFont);
                }
            }

            // Height is rounded up to a whole unit while width stays fractional, which keeps line
            // heights and baselines whole.
            TempSize.Height = (float)Math.Ceiling(TempSize.Height);
            return TempSize;
        }

        /// <summary>
        /// Draws the contents to the specified Graphics object.
        /// </summary>
        public void Draw(Graphics g, Rectangle originalClip, bool preservePageUnit)
        {
            // Wraps the GDI+ Graphics in the IGraphics adapter and draws through it.
            this.Draw(new GdiGraphics(g), originalClip, preservePageUnit);
        }

        /// <summary>
        /// Draws the contents to the specified Graphics object.
        /// </summary>
        public void Draw(IGraphics g, Rectangle originalClip, bool preservePageUnit)
        {
            // Sets the page unit from Unit unless the caller asks to keep the unit already on g.
            if (!preservePageUnit)
            {
                g.PageUnit = this.GraphicsUnit;
            }

            // Calculation runs here only before the first successful layout; after that, callers
            // must call Calculate themselves when the text or bounds change.
            if (!calculated)
            {
                Calculate();
            }

            if (renderMode == RenderMode.PrintLayout)
            {
                // The grey desk area is filled in untransformed coordinates before offset and zoom
                // are applied.
                g.FillRectangle(Brushes.Gray, drawBounds);
            }

            // temporary stored clip that will be restored after all rendering
            Region tempClip = g.Clip;
            Matrix tempTransform = g.Transform;

            // The clip is brought into document coordinates to match the translate-then-scale
            // applied to g, so the page and line tests below compare like with like.
            Rectangle clip = DrawingUtils.NegativeOffsetRectangle(originalClip, offset);
            clip = DrawingUtils.ZoomRectangle(clip, 1/ zoom);
            g.TranslateTransform(offset.X, offset.Y, MatrixOrder.Prepend);
            g.ScaleTransform(zoom, zoom);
            g.SetClip(clip, CombineMode.Intersect);

            // All paper, paragraph fills and part backgrounds are painted before any text, so one
            // page's shadow or fill never covers text drawn for another page.
            foreach (RenderedPage page in rendering.CalculatedPages)
            {
                this.DrawPagePaper(g, page, clip);
            }
            
            foreach (RenderedPage page in rendering.CalculatedPages)
            {
                this.DrawPage(g, page, clip);
            }

            g.Transform = tempTransform;
            g.Clip = tempClip;

            // Recorded so a later DrawBounds move can shift the cached layout by the difference.
            lastRenderedWithDrawBounds = drawBounds;
        }

        public void DrawPageAt(Graphics g, RenderedPage page, Rectangle originalClip, Point location)
        {
            DrawPageAt(new GdiGraphics(g), page, originalClip, location);
        }
        public void DrawPageAt(IGraphics g, RenderedPage page, Rectangle originalClip, Point location)
        {
            // Draws one page at a chosen screen point by translating its stored position onto that
            // point, then applying zoom; paper is not painted here.
            Matrix tempTransform = g.Transform;
            Point delta = new Point((int)(location.X - page.BoundsPx.X), (int)(location.Y - page.BoundsPx.Y));
            g.TranslateTransform(delta.X, delta.Y, MatrixOrder.Append);
            g.ScaleTransform(this.zoom, this.zoom);
            Rectangle clip = DrawingUtils.NegativeOffsetRectangle(originalClip, delta);
            clip = DrawingUtils.ZoomRectangle(clip, 1 / zoom);
            this.DrawPage(g, page, clip);
            g.Transform = tempTransform;
        }

        public void DrawPage(IGraphics g, RenderedPage page, Rectangle clip)
        {
            // In Draft the page is always drawn; in print layout only when it meets the clip.
            if (renderMode != RenderMode.PrintLayout || page.BoundsPx.IntersectsWith(clip))
            {
                if (page.Header.Bounds.IntersectsWith(clip))
                {
                    // On screen the header area gets a blue outline, which printing leaves out.
                    if (!renderForPrint)
                    {
                        g.DrawRectangle(Pens.DodgerBlue, Rectangle.Round(page.Header.Bounds));
                    }
                    Matrix tempTransform = g.Transform;
                    // Header parts were laid out from (0,0), so the transform moves them onto the
                    // header bounds and they are clipped to the header's own size.
                    g.TranslateTransform(page.Header.Bounds.Location.X, page.Header.Bounds.Location.Y);
                    this.DrawParts(g, page.HeaderParts, new Rectangle(0, 0, (int)page.Header.Bounds.Width, (int)page.Header.Bounds.Height));
                    g.Transform = tempTransform;
                }

                // since we have calculated the lines to fit up correctly inside the bounds
                // of the target Rectangle, if it doesn't fit inside the visible Rectangle
                // we can safely skip the line drawing
                foreach (RenderedTextLine line in page.RenderedLines)
                {
                    // Lines outside the clip are skipped whole.
                    if (clip.IntersectsWith(Rectangle.Round(line.Bounds)))
                    {
                        this.DrawParts(g, line.RenderedParts, clip);
                    }
                }

                if (page.Footer.Bounds.IntersectsWith(clip))
                {
                    if (!renderForPrint)
                    {
                        g.DrawRectangle(Pens.DodgerBlue, Rectangle.Round(page.Footer.Bounds));
                    }
                    Matrix tempTransform = g.Transform;
                    g.TranslateTransform(page.Footer.Bounds.Location.X, page.Footer.Bounds.Location.Y);
                    this.DrawParts(g, page.FooterParts, new Rectangle(0, 0, (int)page.Footer.Bounds.Width, (int)page.Footer.Bounds.Height));
                    g.Transform = tempTransform;
                }
            }
        }

        private void ProcessParagraphLine(IGraphics g, RenderedTextLine line)
        {
            // Only paragraphs with borders or a background colour are collected.
            if (line.Paragraph != null && line.Paragraph.Style != null)
            {
                ParagraphStyle style = line.Paragraph.Style;
                if (style.Borders != null || style.BackgroundColor != Color.Transparent)
                {
                    // A new paragraph first paints the one collected so far, then starts a new
                    // rectangle from this line.
                    if (line.Paragraph != this.renderedParagraph)
                    {
                        this.DrawParagraphBordersAndFill(g);
                        this.renderedParagraph = line.Paragraph;
                        this.renderedParagraphBorderBounds = new RectangleF(line.X, line.Y, line.LineWidth, line.Height);
                    }
                    else
                    {
                        // Further lines of the same paragraph grow the rectangle to cover them.
                        this.renderedParagraphBorderBounds = RectangleF.FromLTRB(
                            Math.Min(line.X, this.renderedParagraphBorderBounds.X),
                            Math.Min(line.Y, this.renderedParagraphBorderBounds.Y),
                            Math.Max(line.X + line.LineWidth, this.renderedParagraphBorderBounds.Right),
                            Math.Max(line.Y + line.Height, this.renderedParagraphBorderBounds.Bottom));
                    }
                }
            }
        }

        private void DrawParagraphBordersAndFill(IGraphics g)
        {
            // Nothing is collected until a bordered or filled paragraph is seen.
            if (this.renderedParagraph != null)
            {
                ParagraphStyle style = this.renderedParagraph.Style;

                if (style.BackgroundColor != Color.Transparent)
                {
                    using (SolidBrush brush = new SolidBrush(style.BackgroundColor))
                    {
                        RectangleF paddedBounds = this.renderedParagraphBorderBounds;
                        // The fill is shifted by half a pixel while the borders use the unshifted
                        // bounds.
                        paddedBounds.Offset(0.5f, 0.5f);
                        g.FillRectangle(brush, paddedBounds);
                    }
                }

                if (style.Borders != null)
                {
                    style.Borders.DrawBorders(g, this.renderedParagraphBorderBounds);
                }
            }
        }

        public void DrawPagePaper(IGraphics g, RenderedPage page, Rectangle clip)
        {
            if (renderMode != RenderMode.PrintLayout || page.BoundsPx.IntersectsWith(clip))
            {
                // Print layout gets a shadow, a white sheet and a black outline, drawn with
                // anti-aliasing.
                if (renderMode == RenderMode.PrintLayout)
                {
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    
                    DrawingUtils.DrawShadow(g, Rectangle.Round(page.BoundsPx));
                    
                    g.FillRectangle(Brushes.White, Rectangle.Round(page.BoundsPx));
                    g.DrawRectangle(Pens.Black, Rectangle.Round(page.BoundsPx));
                }

                // The quality settings are saved here and restored at the end of the page.
                CompositingQuality oldCompositingSpeed = g.CompositingQuality;
                SmoothingMode oldSmoothingMode = g.SmoothingMode;
                g.CompositingQuality = CompositingQuality.HighSpeed;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // since we have calculated the lines to fit up correctly inside the bounds
                // of the target Rectangle, if it doesn't fit inside the visible Rectangle
                // we can safely skip the line drawing
                foreach (RenderedTextLine line in page.RenderedLines)
                {
                    if (clip.IntersectsWith(Rectangle.Round(line.Bounds)))
                    {
                        this.ProcessParagraphLine(g, line);
                    }
                }

                // The last paragraph on the page is flushed and the accumulator cleared, so the
                // next page starts its own rectangle.
                if (this.renderedParagraph != null)
                {
                    this.DrawParagraphBordersAndFill(g);
                    this.renderedParagraph = null;
                }

                foreach (RenderedTextLine line in page.RenderedLines)
                {
                    // check if the line is not visible to skip drawing of visible objects in it
                    // it will save a LOT of resources
                    if (clip.IntersectsWith(Rectangle.Round(line.Bounds)))
                    {
                        foreach (RenderedPart renderedPart in line.RenderedParts)
                        {
                            TextPart Part = renderedPart.TextPart;
                            // Part backgrounds fill LineBounds, which includes the full line
                            // height and any justification gap, rounded and shifted by half a
                            // pixel; zero-width parts are skipped.
                            if (Part.Style != null && Part.Style.BackgroundBrush != null)
                            {
                                RectangleF bounds = renderedPart.LineBounds;
                                if (bounds.Width > 0)
                                {
                                    g.FillRectangle(
                                        Part.Style.BackgroundBrush.GetBrush(renderedPart.LineBounds),
                                        DrawingUtils.OffsetRectangle((RectangleF)Rectangle.Round(renderedPart.LineBounds), 0.5f));
                                }
                            }
                        }
                    }
                }

                g.CompositingQuality = oldCompositingSpeed;
                g.SmoothingMode = oldSmoothingMode;
            }
        }

        private void DrawParts(IGraphics g, List<RenderedPart> parts, Rectangle clip)
        {
            foreach(RenderedPart renderedPart in parts)
            {
                TextPart textPart = renderedPart.TextPart;
                // Parts outside the clip are skipped.
                if (renderedPart.Bounds.IntersectsWith(clip))
                {
                    // The bullet or number is drawn once, before the paragraph's first part.
                    if (renderedPart.IsFirstInParagraph)
                    {
                        this.DrawBulletOrNumbering(g, renderedPart);
                    }

                    InlineObject inlineObject = textPart.InlineObject;
                    if (inlineObject != null)
                    {
                        // In print, Marked parts leave out their inline object and show only their
                        // text.
                        if (!renderForPrint || textPart.Type != TextPartType.Marked)
                        {
                            inlineObject.DrawBackground(g, renderedPart.Bounds);
                        }
                    }
                
                    TextStyle style = GetStyle(textPart);
                    if (style != null)
                    {
                        // Text is drawn for plain parts and for Marked parts; other inline objects
                        // draw only themselves.
                        if (inlineObject == null || textPart.Type == TextPartType.Marked)
                        {
                            Brush textBrush = style.GetTextBrush(renderedPart.Bounds);
                            Font stringFont = style.Font;
                            g.DrawString(renderedPart.Text, stringFont, textBrush, renderedPart.Bounds, defaultFormat);
                        }
                    }
                    if (inlineObject != null)
                    {
                        if (!renderForPrint || textPart.Type != TextPartType.Marked)
                        {
                            // The object is drawn over its background and text, and is told
                            // whether it is the selected object.
                            inlineObject.Draw(g, renderedPart.Bounds, selectedObject == inlineObject);
                        }
                    }
                }
            }
        }
        private void DrawBulletOrNumbering(IGraphics g, RenderedPart part)
		{
            TextPart textPart = part.TextPart;
			ParagraphDefinition paragraph = textPart.Paragraph.Definition;
			
			{
				// Bullets are squares of half the part's height, centred vertically and placed
				// moveX to the left of the part, where moveX = max(left indent - first-line
				// indent, 1). Example: indents 30 and 10 with height 16 give an 8 by 8 box 20 to
				// the left, 4 down.
				if (paragraph.ParagraphType == ParagraphType.BulletedList)
				{
					float elementWidth = part.Bounds.Height / 2f;
					float elementHeight = part.Bounds.Height;
					float moveX = Math.Max(paragraph.LeftIndentInPixels 
						- paragraph.FirstLineIndentInPixels, 1f);
					RectangleF r = new RectangleF(part.Bounds.X - moveX, part.Bounds.Y 
						+ (elementHeight - elementWidth) / 2, elementWidth, elementWidth);
					if (paragraph.BulletType == BulletType.Square)
					{
						g.FillRectangle(GetStyle(textPart).GetTextBrush(r), r);
					}
					else if (paragraph.BulletType == BulletType.Dot)
					{
						g.FillEllipse(GetStyle(textPart).GetTextBrush(r), r);
					}
					else if (paragraph.BulletType == BulletType.Circle)
					{
						g.DrawEllipse(new Pen(GetStyle(textPart).TextBrush.GetColor()), r);
					}
					else if (paragraph.BulletType == BulletType.Dash)
					{
						g.DrawLine(new Pen(GetStyle(textPart).TextBrush.GetColor()), 
							r.X, r.Y + r.Height / 2, r.Right, r.Y + r.Height / 2);
					}
					else if (paragraph.BulletType == BulletType.Triangle)
					{
						g.FillPolygon(GetStyle(textPart).GetTextBrush(r), 
							new PointF[] {
							             	new PointF(r.X, r.Y),
							             	new PointF(r.X, r.Bottom),
							             	new PointF(r.Right, r.Y + r.Height / 2),
							             });
					}
				}
				else if (paragraph.ParagraphType == ParagraphType.NumberedList || paragraph.ParagraphType == ParagraphType.NewNumberedList)
				{
					// The list number is drawn in a box moveX wide that ends at the first part's
					// left edge and is as tall as the part.
					float elementHeight = part.Bounds.Height;
					float moveX = Math.Max(paragraph.LeftIndentInPixels 
						- paragraph.FirstLineIndentInPixels, 1f);
					RectangleF r = new RectangleF(part.Bounds.X - moveX, part.Bounds.Y 
						+ (part.Bounds.Height - elementHeight) / 2, moveX, elementHeight);
					string listNumber = paragraph.ListNumber;
					g.DrawString(listNumber, GetStyle(textPart).Font, 
						GetStyle(textPart).GetTextBrush(r), r);
				}
			}
		}

        /// <summary>
        /// Draws the selection highlight and the cursor.
        /// </summary>
        public void DrawSelection(Graphics g, RectangleF originalClip)
        {
            // The transform is applied directly to g and cleared with ResetTransform at the end,
            // which leaves g at identity rather than at its earlier transform.
            g.TranslateTransform(offset.X, offset.Y);
            g.ScaleTransform(zoom, zoom);

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            Pen selectPassPen = new Pen(Color.FromArgb(128, Color.DodgerBlue), 5f);
            Pen cursorPassPen = new Pen(Color.FromArgb(200, Color.DodgerBlue), 1f)
            { DashStyle = DashStyle.Dot};
            Brush fillBrush;
            // Active and inactive renderers use different highlight colours.
            if (IsActive)
            {
                fillBrush = new SolidBrush(ApplicationRenderer.TextHighlightColor);
            }
            else
            {
                fillBrush = new SolidBrush(ApplicationRenderer.InactiveTextHighlightColor);
            }
            // Walk state across lines: inside the selection, past its end, cursor owed to the next
            // part, and cursor already placed.
            bool selectionStartReached = false;
            bool selectionEndReached = false;
            bool selectionStartBoundsReached = false;
            bool cursorReached = false;
            RectangleF selectionStartBountsTemp = RectangleF.Empty;
            RectangleF cursorTempBounds = RectangleF.Empty;
            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                for (int k = 0; k < line.RenderedParts.Count; k++)
                {
                    bool selectionEndReachedInThisTextPart = false;
                    float startX = 0;
                    float endX = 0;

                    RenderedPart renderedPart = line.RenderedParts[k];
                    TextPart part = renderedPart.TextPart;
                    // With an inline object selected, only that object is outlined, thick and then
                    // dotted 3 px outside, and the cursor goes to its left edge; text selection is
                    // ignored.
                    if (selectedObject != null)
                    {
                        if (part.InlineObject == selectedObject)
                        {
                            g.DrawRectangle(selectPassPen, renderedPart.Bounds);
                            g.DrawRectangle(cursorPassPen, DrawingUtils.InflateRectangle(renderedPart.Bounds, 3));

                            documentCursorBounds = new RectangleF(
                            renderedPart.LineBounds.X,
                            renderedPart.Bounds.Y,
                            1,
                            GetStyle(part).Font.Height);
                            cursorReached = true;
                            selectionStartBoundsReached = false;
                        }
                    }
                    else
                    {
                        if (!selectionEndReached)
                        {
                            // A part ending exactly at selectionStart that is last on its line,
                            // ends in a space or newline and is not the paragraph's last part is
                            // skipped for start and end tests, so a caret at a wrap point belongs
                            // to the next line's start.
                            if (!(renderedPart.FromIndex + renderedPart.Text.Length == selectionStart &&
                                line.RenderedParts.Last() == renderedPart &&
                                (renderedPart.Text.EndsWith(" ") || renderedPart.Text.EndsWith(FormattedText.NewLine))
                                && part.Paragraph.Parts.Last() != renderedPart.TextPart
                                ))
                            {
                                // The start falls in this part when it lies between the part's
                                // first index and one past its last; startX is the width of the
                                // characters before it.
                                if (renderedPart.FromIndex <= selectionStart
                                    && renderedPart.FromIndex + renderedPart.Text.Length >= selectionStart)
                                {
                                    startX = GetPartialWidth(g, renderedPart, selectionStart - renderedPart.FromIndex);
                                    selectionStartReached = true;
                                }
                                // The end is found the same way; reaching it closes the selection
                                // for the rest of the walk.
                                if (renderedPart.FromIndex <= selectionStart + selectionLength
                                    && renderedPart.FromIndex + renderedPart.Text.Length >= selectionStart + selectionLength)
                                {
                                    endX = GetPartialWidth(g, renderedPart, selectionStart + selectionLength - renderedPart.FromIndex);
                                    selectionEndReachedInThisTextPart = true;
                                    selectionStartReached = false;
                                    selectionEndReached = true;
                                }
                            }

                            // Parts wholly inside the selection are caught here: the selection
                            // opens at the first part starting after selectionStart and closes at
                            // the first part starting after its end.
                            if (!selectionEndReached)
                            {
                                if (!selectionStartReached && renderedPart.FromIndex > selectionStart)
                                {
                                    selectionStartReached = true;
                                }
                                else if (selectionStartReached && renderedPart.FromIndex > selectionStart + selectionLength)
                                {
                                    selectionStartReached = false;
                                    selectionEndReached = true;
                                }
                            }
                        }
                        
                        // A cursor owed by the previous part lands at this part's start plus
                        // startX, using the font height when the part has none.
                        if (selectionStartBoundsReached)
                        {
                            documentCursorBounds = new RectangleF(
                                renderedPart.LineBounds.X + startX,
                                renderedPart.Bounds.Y,
                                1,
                                renderedPart.Bounds.Height);
                            if (documentCursorBounds.Height == 0)
                            {
                                documentCursorBounds.Height = GetStyle(part).Font.Height;
                            }
                            selectionStartBoundsReached = false;
                            cursorReached = true;
                        }
                        if (selectionEndReachedInThisTextPart)
                        {
                            // For a collapsed selection a caret candidate is kept; on a line or
                            // page break it goes below the break, at the line's left edge.
                            if (selectionLength == 0)
                            {
                                if (part.Type == TextPartType.LineBreak || part.Type == TextPartType.PageBreak)
                                {
                                    selectionStartBountsTemp = new RectangleF(line.X, renderedPart.Bounds.Y + renderedPart.Bounds.Height, 1, renderedPart.Bounds.Height);
                                }
                                else
                                {
                                    selectionStartBountsTemp = new RectangleF(renderedPart.LineBounds.X + startX, renderedPart.Bounds.Y, 1, renderedPart.Bounds.Height);
                                }
                            }
                            // Breaks are not highlighted; other end parts get the span from startX
                            // to endX.
                            if (part.Type != TextPartType.LineBreak && part.Type != TextPartType.PageBreak)
                            {
                                path.AddRectangle(new RectangleF(renderedPart.LineBounds.X + startX, renderedPart.LineBounds.Y, endX - startX, renderedPart.LineBounds.Height));
                                cursorTempBounds = new RectangleF(
                                    renderedPart.LineBounds.X + endX,
                                    renderedPart.LineBounds.Y,
                                    1,
                                    Math.Max(renderedPart.LineBounds.Height, GetStyle(part).Font.Height));
                            }

                            selectionEndBounds = new RectangleF(
                                renderedPart.LineBounds.X + endX,
                                renderedPart.LineBounds.Y,
                                1,
                                renderedPart.LineBounds.Height);
                            // The cursor sits at the selection end when cursorIndex is there; when
                            // the line has no last part it is deferred to the next part.
                            if (!cursorReached && cursorIndex == selectionStart + selectionLength)
                            {
                                if (line.LastPart != null)
                                {
                                    documentCursorBounds = selectionEndBounds;
                                    documentCursorBounds.Y = renderedPart.Bounds.Y;
                                    documentCursorBounds.Height = renderedPart.Bounds.Height;
                                    if (documentCursorBounds.Height == 0)
                                    {
                                        documentCursorBounds.Height = GetStyle(part).Font.Height;
                                    }
                                    cursorReached = true;
                                }
                                else
                                {
                                    selectionStartBoundsReached = true;
                                }
                            }
                        }
                        // A part inside the selection is highlighted from startX, or from its left
                        // edge when startX is 0, to the right of its LineBounds.
                        if (selectionStartReached)
                        {
                            if (startX == 0)
                            {
                                path.AddRectangle(renderedPart.LineBounds);
                                selectionStartBounds = new RectangleF(
                                renderedPart.LineBounds.X,
                                renderedPart.LineBounds.Y,
                                1,
                                renderedPart.LineBounds.Height);
                                cursorTempBounds = selectionStartBounds;
                            }
                            else
                            {
                                path.AddRectangle(new RectangleF(renderedPart.LineBounds.X + startX, renderedPart.LineBounds.Y, renderedPart.LineBounds.Width - startX, renderedPart.LineBounds.Height));
                                selectionStartBounds = new RectangleF(
                                renderedPart.LineBounds.X + startX,
                                renderedPart.LineBounds.Y,
                                1,
                                renderedPart.LineBounds.Height);
                                cursorTempBounds = selectionStartBounds;
                            }
                            // The cursor goes to the selection start when cursorIndex is there and
                            // it was not placed earlier.
                            if (cursorIndex == selectionStart && !cursorReached)
                            {
                                documentCursorBounds = selectionStartBounds;
                                if (documentCursorBounds.Height == 0)
                                {
                                    documentCursorBounds.Height = GetStyle(part).Font.Height;
                                }
                                cursorReached = true;
                            }
                        }
                    }
                }
            }

            // Fallbacks when no part placed the cursor: the collapsed-selection candidate first,
            // then the last highlight edge, with a height of 20 when the candidate has none.
            if (!cursorReached)
            {
                if (!selectionStartBountsTemp.IsEmpty)
                {
                    documentCursorBounds = selectionStartBountsTemp;
                    if (documentCursorBounds.Height == 0)
                    {
                        documentCursorBounds.Height = 20;
                    }
                }
                else
                {
                    documentCursorBounds = cursorTempBounds;
                    if (documentCursorBounds.Height == 0)
                    {
                        documentCursorBounds.Height = 20;
                    }
                }
            }

            // The white then black line draws the caret with anti-aliasing turned off for the two
            // lines.
            if (IsActive)
            {
                // while drawing the path the graphics start blurring the highlightion
                // thus saving current state to restore it after drawing the line ... 
                System.Drawing.Drawing2D.SmoothingMode tempMode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.None;
                g.DrawLine(cursorPen2,
                documentCursorBounds.X,
                documentCursorBounds.Y,
                documentCursorBounds.X,
                documentCursorBounds.Bottom);
                g.DrawLine(cursorPen,
                    documentCursorBounds.X,
                    documentCursorBounds.Y,
                    documentCursorBounds.X,
                    documentCursorBounds.Bottom);
                g.SmoothingMode = tempMode;
            }

            // The collected highlight rectangles are filled in one path with winding fill.
            g.FillPath(fillBrush, path);
            fillBrush.Dispose();

            g.ResetTransform();
        }

        private TextStyle GetStyle(TextPart textPart)
        {
            // Parts without a style use the text's default style.
            if (textPart == null || textPart.Style == null)
            {
                return text.DefaultStyle;
            }
            else
            {
                return textPart.Style;
            }
        }

        private float GetPartialWidth(Graphics g, RenderedPart part, int lastCharIndex)
        {
            // The full length returns the stored width without measuring again.
            if (lastCharIndex == part.Text.Length)
            {
                return part.Width;
            }
            else
            {
                return MeasureText(g, part, lastCharIndex).Width;
            }
        }

        public RenderedPageSection GetHeaderOrFooterAt(Point screenLocation)
        {
            // Screen point to document point: remove offset, then divide by zoom.
            PointF location = screenLocation;
            location = DrawingUtils.OffsetPoint(location, -offset.X, -offset.Y);
            location = new PointF(location.X / zoom, location.Y / zoom);

            // The first page whose header or footer contains the point wins; the result pairs the
            // page's section header or footer with that page's bounds.
            foreach (RenderedPage page in rendering.CalculatedPages)
            {
                if (page.Header.Bounds.Contains(location))
                {
                    return new RenderedPageSection(page.Page.Section.Header, page.Header.Bounds);
                }
                if (page.Footer.Bounds.Contains(location))
                {
                    return new RenderedPageSection(page.Page.Section.Footer, page.Footer.Bounds);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the InlineObject at the given location, if any. 
        /// </summary>
        public InlineObject GetObjectAt(PointF screenLocation)
        {
            // The point is mapped to document space and matched against LineBounds, so clicks in a
            // justification gap still find the part.
            PointF location = screenLocation;
            location = DrawingUtils.OffsetPoint(location, -offset.X, -offset.Y);
            location = new PointF(location.X / zoom, location.Y / zoom);

            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                foreach (RenderedPart renderedPart in line.RenderedParts)
                {        
                    if (renderedPart.LineBounds.Contains(location))
                    {
                        // The point is passed relative to the part's LineBounds origin.
                        return GetObjectAt(renderedPart.TextPart, new PointF(location.X - renderedPart.LineBounds.X, location.Y - renderedPart.LineBounds.Y));
                    }
                }
            }
            return null;
        }

        private InlineObject GetObjectAt(TextPart part, PointF location)
        {
            if (part.InlineObject != null)
            {
                // Only the object's own width counts, so a click in the justification space after
                // an object does not select it.
                if (part.InlineObject.Size.Width > location.X)
                {
                    return part.InlineObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the length of the text at the specified pixel coordinate.
        /// </summary>
        public int GetTextPositionAt(PointF screenLocation)
        {
            PointF location = screenLocation;
            // Converts the screen point to document space before searching lines.
            location = PointFromScreen(location);
            return GetTextRealPositionAt(location);
        }

        public int GetPositionAtLine(RenderedTextLine line, float x)
        {
            // The x is tested against each part's LineBounds at mid-height of the part.
            foreach (RenderedPart renderedPart in line.RenderedParts)
            {
                if (renderedPart.LineBounds.X <= x)
                {
                    if (renderedPart.LineBounds.Right >= x)
                    {
                        return GetRealTextPositionAt(renderedPart, new PointF(x - renderedPart.LineBounds.X, renderedPart.LineBounds.Height / 2f));
                    }
                }
            }
            // Left of the line gives the line's first index, otherwise its last non-break index.
            if (x < line.X)
            {
                return line.GetStartPartIndex();
            }
            else
            {
                return line.GetLastNonBreakIndex();
            }
        }

        public int GetTextRealPositionAt(PointF location)
        {
            // With no lines cached yet, layout is run first.
            if (this.rendering.RenderedLines.Count == 0)
            {
                this.Calculate();
            }
            int position = 0;

            // Each line above the point updates a fallback: its first index when the point is left
            // of it, otherwise one past its end. An exact hit on a part returns at once.
            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                {
                    if (line.Bounds.Y < location.Y)
                    {
                        if (line.Bounds.X > location.X)
                        {
                            position = line.FromIndex;
                        }
                        else
                        {
                            position = line.ToIndex + 1;
                        }
                    }
                    if (line.Bounds.Contains(location))
                    {
                        foreach (RenderedPart renderedPart in line.RenderedParts)
                        {
                            if (renderedPart.LineBounds.Contains(location))
                            {
                                return GetRealTextPositionAt(renderedPart, new PointF(location.X - renderedPart.LineBounds.X, location.Y - renderedPart.LineBounds.Y));
                            }
                        }
                    }
                }
            }
            return position;
        }

        public static int AdjustPositionAtEndOfLine(RenderedTextLine line, int position)
        {
            // A position just past a trailing space at the end of a line is pulled back by one, so
            // the caret stays on that line.
            if (line.LastPart.ToIndex == position - 1 && line.LastPart.Text.EndsWith(" "))
            {
                return position - 1;
            }
            return position;
        }

        /// <summary>
        /// Returns the text length at the specified pixel coordinates relative to the given part.
        /// </summary>
        private int GetRealTextPositionAt(RenderedPart part, PointF screenLocation)
        {
            // sets the virtual location to be relative to the start of the RenderedPart
            PointF location = screenLocation;
            TextPart targetPart = part.TextPart;
            // Marked parts are hit-tested one character at a time; the point counts as after a
            // character once it passes that character's midpoint. Example: widths 8, 8, 8 and x =
            // 13 give FromIndex + 2, since the midpoint of the second character is 12.
            if (targetPart.Type == TextPartType.Marked)
            {
                // we will have to measure each character in the RenderedPart 
                // and determine if we are further than the halfway through the measured
                // character
                float currentSum = 0;
                float lastSum = 0;
                for (int i = 0; i < part.Text.Length; ++i)
                {
                    currentSum += MeasureText(measureGraphics, part.Text.Substring(i, 1), GetStyle(targetPart), 1).Width;

                    if (currentSum > location.X)
                    {
                        if (lastSum + (currentSum - lastSum) / 2f < location.X) // in the second half .... 
                        {
                            // return the index of the char after this one
                            return part.FromIndex + i + 1;
                        }
                        else
                        {
                            // return the index of this one
                            return part.FromIndex + i;
                        }
                    }
                    else
                    {
                        lastSum = currentSum;
                    }
                }

                // we are further then the last character, return it
                return part.FromIndex + part.Text.Length;
            }
            else if (targetPart.Type == TextPartType.LineBreak || targetPart.Type == TextPartType.PageBreak)
            {
                return targetPart.FromIndex + 1;
            }
            else if (targetPart.InlineObject != null)
            {
                if (part.Bounds.Width / 2 < location.X)
                {
                    return targetPart.FromIndex + targetPart.Text.Length;
                }
            }
            // Any other part returns its start index.
            return targetPart.FromIndex;
        }

        /// <summary>
        /// Scrolls the TextRenderer to the specified position
        /// </summary>
        public void SetScroll(int x, int y)
        {
            // Scrolling is stored as a negated offset, so scrolling right by 50 gives offset.X =
            // -50.
            this.offset.X = -x;
            this.offset.Y = -y;
        }

        /// <summary>
        /// Draws the cursor using OffsetCursorBounds as the coordinates and
        /// its CursorPen to paint it on the given Graphics object. 
        /// </summary>
        public void DrawCursor(Graphics g, bool cursorBlink)
        {
            // An inactive renderer draws no cursor, and a zero-height cursor is skipped.
            if (!IsActive)
            {
                return;
            }

            System.Drawing.Drawing2D.SmoothingMode tempMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.None;
            
            if (this.CursorBounds.Height != 0)
            {
                // The blink flag picks the white pen or the black pen for the same line.
                if (cursorBlink)
                {
                    g.DrawLine(cursorPen2, CursorBounds.X, CursorBounds.Y, CursorBounds.X, CursorBounds.Bottom);
                }
                else
                {
                    g.DrawLine(cursorPen, CursorBounds.X, CursorBounds.Y, CursorBounds.X, CursorBounds.Bottom);
                }
            }

            g.SmoothingMode = tempMode;
        }

        /// <summary>
        /// Updates the generated parts of the text.
        /// </summary>
        public void UpdateGeneratedParts()
        {
            // Asks the text to refresh its generated parts; the start and end values it reports
            // are not used here.
            int start = 0;
            int end = 0;
            this.text.UpdateGeneratedParts(ref start, ref end);
        }

        #endregion

        #region Private Methods
        
        private RenderingType GetRenderingType()
        {
            // Draft renders as one continuous page; every other mode renders paged.
            if (renderMode == RenderMode.Draft)
            {
                return RenderingType.Continuous;
            }
            else
            {
                return RenderingType.Paged;
            }
        }
        
        /// <summary>
        /// Set by Calculate after a completed layout; Draw uses it to skip calculating.
        /// </summary>
        private bool calculated = false;

        /// <summary>
        /// Both indents are set by ApplyParagraphIndent for the current line and read by
        /// AdjustLineLayout and CalculateAlignment.
        /// </summary>
        private float lineIndent; // left or first line indent
        private float bothIndents;  // left and right indent in one

        /// <summary>
        /// Top of the next line in page pixel coordinates, reset to a page's inner top whenever a
        /// page is added.
        /// </summary>
        private float renderingY;

        /// <summary>
        /// Creates the Graphics object used for measuring the strings on this
        /// device.
        /// </summary>
        private void CreateMeasureGraphics()
        {
            // The old Graphics is disposed and a new one made, while the 1 by 1 bitmap is kept
            // across calculations.
            DisposeMeasureObjects();

            if (helperBitmap == null)
            {
                helperBitmap = new Bitmap(1, 1);
            }

            measureGraphics = Graphics.FromImage(helperBitmap);
            // The measuring Graphics uses the same unit as drawing, so measured sizes match what
            // Draw produces.
            measureGraphics.PageUnit = this.GraphicsUnit;
            if (pageScale != 0)
            {
                measureGraphics.PageScale = pageScale;
            }
        }

        private void DisposeMeasureObjects()
        {
            if (measureGraphics != null)
            {
                measureGraphics.Dispose();
                measureGraphics = null;
            }
        }

        /// <summary>
        /// Cleans up the unmanaged resources allocated by the class.
        /// </summary>
        public void Dispose()
        {
            // Releases the measuring Graphics and bitmap, then blocks until pending finalizers
            // have run.
            DisposeMeasureObjects();

            if (helperBitmap != null)
            {
                helperBitmap.Dispose();
                helperBitmap = null;
            }

            System.GC.WaitForPendingFinalizers();
        }

        public PointF PointFromScreen(PointF screenPoint)
        {
            PointF location = screenPoint;
            // Same offset-then-zoom inversion used by the hit tests.
            location = DrawingUtils.OffsetPoint(location, -offset.X, -offset.Y);
            location = new PointF(location.X / zoom, location.Y / zoom);
            return location;
        }

        public RectangleF BoundsFromScreen(RectangleF screenBounds)
        {
            RectangleF location = screenBounds;
            // The location is offset and divided by zoom, while width and height are only divided
            // by zoom.
            location = DrawingUtils.OffsetRectangle(screenBounds, -offset.X, -offset.Y);
            location = new RectangleF(location.X / zoom, location.Y / zoom, screenBounds.Width / zoom, screenBounds.Height / zoom);
            return location;
        }

        public int GetLineIndex(int index)
        { 
            // Indices past the end are clamped to the text length.
            if (index > text.Length)
            {
                index = text.Length;
            }

            // keep track of the last line that starts before the index
            RenderedTextLine lastSeen = null;
            int selectedIndex = 0;
            int currentIndex = 0;

            // iterate through the lines, looking for the one 
            // that contains the character
            foreach (RenderedPage page in this.rendering.CalculatedPages)
            {
                // Lines are walked across all pages in order, keeping the last one starting at or
                // before the index.
                foreach (RenderedTextLine renderedLine in page.RenderedLines)
                {
                    if (index < renderedLine.FromIndex)
                    {
                        // An index falling just past a line that ends with a space, but before the
                        // next line's start, is counted on the next line.
                        if (lastSeen != null && index == lastSeen.ToIndex + 1 && lastSeen.LastPart.Text.EndsWith(" "))
                        {
                            selectedIndex++;
                        }
                        return selectedIndex;
                    }
                    if (index >= renderedLine.FromIndex)
                    {
                        selectedIndex = currentIndex;
                        lastSeen = renderedLine;
                    }
                    currentIndex++;
                }
            }
            // if we didn't find anything, return the last line
            return currentIndex - 1;
        }

        /// <summary>
        /// Draws the given object selection for all the selected objects.
        /// </summary>
        public void DrawObjectPartSelection(Graphics g, List<IObjectPartSelection> selectedObjectParts)
        {
            using (SolidBrush brush = new SolidBrush(ApplicationRenderer.TextHighlightColor))
            {
                using (Pen highlightPen = new Pen(ApplicationRenderer.TextHighlightColor, 3f))
                {
                    using (Pen whitePen = new Pen(Color.White, 1f))
                    {
                        // Each selection's bounds, which each IObjectPartSelection computes from
                        // this renderer, are filled and then outlined with a 3 px highlight pen
                        // and a 1 px white pen under the zoom transform.
                        g.TranslateTransform(offset.X, offset.Y);
                        g.ScaleTransform(zoom, zoom);
                        foreach (IObjectPartSelection objectPart in selectedObjectParts)
                        {
                            Rectangle bounds = objectPart.GetBounds(this);
                            g.FillRectangle(brush, bounds);

                            g.DrawRectangle(highlightPen, bounds);
                            g.DrawRectangle(whitePen, bounds);
                        }
                        g.ResetTransform();
                    }
                }
            }
        }

        #endregion
    }
}
