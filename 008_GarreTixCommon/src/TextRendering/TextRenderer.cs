/*
 * Lays formatted text out into measured parts, lines and pages, then draws it, places the cursor
 * and selection, and maps screen points back to text positions. Calculate compares the cache's
 * size and position versions with the text's and, if they differ, resets state, picks the first
 * section and page, measures every part in CalculateSizes, and breaks each paragraph into aligned
 * lines in LayoutParagraph, adding pages as lines overflow in print layout. The layout passes
 * share currentPage, renderingY and the indent fields, each set by one step and read by the next,
 * so the steps must run in that order. Draw calculates only if nothing has been calculated yet,
 * then paints page paper and backgrounds for every page before any text. DrawSelection derives the
 * cursor rectangle that CursorBounds and DrawCursor later read, and hit-test methods turn screen
 * points into document coordinates using offset and zoom.
 */
using GarreTix.Common.Geometry;
using System.Drawing.Drawing2D;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using ElleRen.Core.Generation.Documentation;

namespace GarreTix.Common.TextRendering
{
    /// <summary>
    /// Layout state is kept in mutable fields that each Calculate pass resets and refills; only the
    /// Calculate calls made from Draw and GetTextRealPositionAt take calculationLock. Dispose
    /// releases the lazily created measuring context.
    /// </summary>
    public class TextRenderer : IDisposable
    {
        /// <summary>
        /// Guards the lazy Calculate calls in Draw and GetTextRealPositionAt; other members read
        /// and write layout state without it.
        /// </summary>
        private object calculationLock = new object();
        /// <summary>
        /// Created on first use by MeasureContext and set back to null by DisposeMeasureContext at
        /// every recalculation, so each layout pass measures with the current dpi, unit and page
        /// scale.
        /// </summary>
        private TextMeasureContext measureContext;
        /// <summary>
        /// A very large layout box for MeasureCharacterRanges, so measured text is not wrapped by
        /// the box.
        /// </summary>
        private RectangleF measureRectangle = new(0, 0, 100000, 100000);
        /// <summary>
        /// Ratio Dpi / graphicsDpi computed in UpdateAfterDpiChanged; AdjustFont multiplies font
        /// sizes by it, so Dpi 192 with graphicsDpi 96 draws a 12 point font at 24.
        /// </summary>
        private float scaleZoom = 1;
        private float graphicsDpi = 96;
        private int dpi = 96;
        /// <summary>
        /// Paragraph whose border and background are being collected while DrawPagePaper walks
        /// lines; its rectangle is flushed when a different paragraph starts or after the last line
        /// of a page.
        /// </summary>
        private ParagraphDefinition renderedParagraph;
        /// <summary>
        /// Union of the line rectangles of renderedParagraph gathered so far, in document
        /// coordinates.
        /// </summary>
        private RectangleF renderedParagraphBorderBounds;
        private Font defaultFont = new(FormattedText.DefaultDocumentFontName, 12);
        private TextStyle defaultTextStyle;
        private Brush defaultBrush = Brushes.Black;
        /// <summary>
        /// Drawn for the cursor when not blinking and by DrawSelection; cursorBrush2 below is the
        /// white blink state used by DrawCursor.
        /// </summary>
        private Brush cursorBrush = new SolidBrush(Color.Black);
        private Brush cursorBrush2 = new SolidBrush(Color.White);
        /// <summary>
        /// Variable names recognised by EvaluatePageCommand; only the page number, total page count
        /// and heading number names have built-in cases, so the two date names resolve only if the
        /// Variables dictionary holds them.
        /// </summary>
        public const string DocumentCreationDateVariable = "Document.CreationDate";
        public const string DocumentChangeDateVariable = "Document.ChangeDate";
        public const string PageNumberVariable = "Page.Number";
        public const string PageTotalNumberVariable = "Page.TotalNumber";
        public const string DocumentHeadingNumberVariable = "Document.HeadingNumber";
        /// <summary>
        /// Looked up by EvaluatePageCommand for any command that is not a built-in page or heading
        /// variable.
        /// </summary>
        private Dictionary<string, string> variables = new();
        private RenderMode renderMode = RenderMode.Draft;
        private bool renderForPrint = false;
        private LengthUnit unit = LengthUnit.Pixel;
        private float pageScale = 1;
        /// <summary>
        /// Page count left by the previous completed Calculate; it is passed to header and footer
        /// renderers, so a page total in a header reflects the prior pass, not the one in progress.
        /// </summary>
        private int previousPageCount;
        /// <summary>
        /// Set when this renderer lays out a header or footer for another renderer's page;
        /// EvaluatePageCommand turns it into a one-based page number.
        /// </summary>
        private int parentPageIndex;
        private int parentPageCount;
        private Point offset;
        /// <summary>
        /// Heading and list counters advance in CountHeadings during CalculateSizes and are reset
        /// at the start of each pass only when autoResetCounters is true.
        /// </summary>
        private HeadingCounter headingCounter = new();
        private HeadingCounter listCounter = new();
        private float zoom = 1;
        /// <summary>
        /// Cache of measured parts, lines and pages; replaced whenever Text, Dpi or GraphicsDpi is
        /// assigned.
        /// </summary>
        private RenderedTextCache rendering = null;
        /// <summary>
        /// Draw bounds at the end of the last Draw; the DrawBounds setter shifts cached content by
        /// the difference from this location.
        /// </summary>
        private RectangleF lastRenderedWithDrawBounds;
        private RectangleF drawBounds;
        /// <summary>
        /// Cursor and selection are character indices into the text; DrawSelection converts them to
        /// rectangles.
        /// </summary>
        private int cursorIndex = 0;
        private int selectionStart = 0;
        private int selectionLength = 0;
        private InlineObject selectedObject;
        /// <summary>
        /// Cursor rectangle in document coordinates, written by DrawSelection; CursorBounds applies
        /// zoom and offset to it.
        /// </summary>
        private RectangleF documentCursorBounds;
        private RectangleF selectionStartBounds;
        private RectangleF selectionEndBounds;
        private FormattedText text = new();
        /// <summary>
        /// Page currently receiving lines during layout; CreateAndAddPage and AddFirstPage replace
        /// it.
        /// </summary>
        private RenderedPage currentPage;
        /// <summary>
        /// Last paragraph seen by CountHeadings, so counters advance once per paragraph.
        /// </summary>
        private FormattedParagraph previousParagraph;
        /// <summary>
        /// Section whose default page, header and footer are used for new pages; a section break
        /// advances it.
        /// </summary>
        private Section currentSection;
        private int currentSectionIndex;
        /// <summary>
        /// Fallback page size expressed in the current Unit; SetUpCurrentSection converts it to
        /// millimeters when the document defines no section.
        /// </summary>
        private SizeF defaultSize = new SizeF(840f, 1188f);
        /// <summary>
        /// Vertical gap in pixels between consecutive pages in print layout.
        /// </summary>
        private int spaceBetweenPages = 15;
        /// <summary>
        /// Set by Calculate and cleared only by UpdateAfterDpiChanged; Draw calculates only while
        /// it is false.
        /// </summary>
        private bool calculated = false;
        /// <summary>
        /// Indent of the current line in pixels, set by ApplyParagraphIndent and read by alignment
        /// and placement of the same line.
        /// </summary>
        private float lineIndent;
        /// <summary>
        /// lineIndent plus the right indent; subtracted from the page width to get the space a line
        /// may fill.
        /// </summary>
        private float bothIndents;
        /// <summary>
        /// Top of the next line in pixels; page creation moves it to the page's inner top and each
        /// placed line moves it to the line's bottom.
        /// </summary>
        private float renderingY;
        private bool autoResetCounters = true;

        public TextRenderer(int dpi, float graphicsDpi)
        {
            this.graphicsDpi = graphicsDpi;
            Dpi = dpi;
            UpdateAfterDpiChanged();

            // Starts with a cache bound to no text; assigning Text replaces it, and assigning
            // RenderMode only changes its rendering type.
            rendering = new RenderedTextCache(null, RenderingType.Paged, Dpi);
        }

        /// <summary>
        /// Runs the DPI setup first, then assigns Text so the cache is built for the given text.
        /// </summary>
        public TextRenderer(FormattedText target, int dpi, float graphicsDpi)
            : this(dpi, graphicsDpi)
        {
            Text = target;
        }
        #region Properties

        /// <summary>
        /// Builds the measuring context from dpi, GraphicsUnit and pageScale at first use; since
        /// Calculate disposes it before each relayout, new Unit or PageScale values take effect at
        /// the next relayout.
        /// </summary>
        private TextMeasureContext MeasureContext
        {
            get
            {
                if (measureContext == null)
                {
                    measureContext = new TextMeasureContext(dpi, GraphicsUnit, pageScale);
                }
                return measureContext;
            }
        }

        private Graphics MeasureGraphics => MeasureContext.MeasureGraphics;

        /// <summary>
        /// The measuring format is shared, and MeasureText and GetTabText set character ranges on
        /// it before each measurement, so measurements must not overlap.
        /// </summary>
        private StringFormat DefaultMeasureFormat
        {
            get => MeasureContext.DefaultMeasureFormat;
            set => MeasureContext.DefaultMeasureFormat = value;
        }

        private StringFormat DefaultRightToLeftMeasureFormat
        {
            get => MeasureContext.DefaultRightToLeftMeasureFormat;
            set => MeasureContext.DefaultRightToLeftMeasureFormat = value;
        }

        /// <summary>
        /// Assigning either DPI marks the layout stale and replaces the cache, so the next Draw
        /// lays the text out again.
        /// </summary>
        public float GraphicsDpi
        {
            get => graphicsDpi;
            set
            {
                graphicsDpi = value;
                UpdateAfterDpiChanged();
            }
        }

        public int Dpi
        {
            get => dpi;
            set
            {
                dpi = value;
                UpdateAfterDpiChanged();
            }
        }

        public bool IsActive { get; set; }

        public StringFormat DefaultFormat => MeasureContext.DefaultFormat;

        public Dictionary<string, string> Variables { get => variables; set => variables = value; }

        public TextStyle DefaultTextStyle { get => defaultTextStyle; set => defaultTextStyle = value; }

        public StringFormat RightToLeftFormat => MeasureContext.RightToLeftFormat;

        /// <summary>
        /// Keeps the cache's rendering type in step: Draft maps to continuous rendering, every
        /// other mode to paged.
        /// </summary>
        public RenderMode RenderMode
        {
            get => renderMode;
            set
            {
                renderMode = value;
                rendering.RenderingType = GetRenderingType();
            }
        }

        public bool RenderForPrint { get => renderForPrint; set => renderForPrint = value; }

        public LengthUnit Unit { get => unit; set => unit = value; }

        //Basic scale for entering graphic elements
        public float PageScale { get => pageScale; set => pageScale = value; }
        /// <summary>
        /// Maps the length unit to the GDI+ unit used for measuring and for Draw's page unit; any
        /// other unit throws NotSupportedException there.
        /// </summary>
        public GraphicsUnit GraphicsUnit
        {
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

        public int ParentPageIndex { get => parentPageIndex; set => parentPageIndex = value; }

        public int ParentPageCount { get => parentPageCount; set => parentPageCount = value; }

        public HeadingCounter HeadingCounter { get => headingCounter; set => headingCounter = value; }

        public HeadingCounter ListCounter { get => listCounter; set => listCounter = value; }

        public Point Offset { get => offset; set => offset = value; }

        public float Zoom { get => zoom; set => zoom = value; }

        /// <summary>
        /// Builds a new cache for the new text, so rendered parts cached for the previous text are
        /// no longer used.
        /// </summary>
        public FormattedText Text
        {
            get => text;
            set
            {
                text = value;
                rendering = new RenderedTextCache(text, GetRenderingType(), Dpi);
            }
        }

        public RenderedTextCache Rendering
        {
            get
            {
                return rendering;
            }
            set
            {
                rendering = value;
            }
        }

        public RectangleF LastRenderedWithDrawBounds
        {
            get
            {
                return lastRenderedWithDrawBounds;
            }
        }

        /// <summary>
        /// A location change shifts all cached content by the distance from the bounds used at the
        /// last Draw, not from the previous value of this property; a width change invalidates the
        /// text's cache and sets the cached position version to -1, which Calculate compares with
        /// text.PositionVersion. A height change alone does neither.
        /// </summary>
        public RectangleF DrawBounds
        {
            get
            {
                return drawBounds;
            }
            set
            {
                if (value.Location != LastRenderedWithDrawBounds.Location)
                {
                    // For example, if the last Draw used bounds at (0,0) and the new bounds start
                    // at (10,20), content moves by (10,20).
                    rendering.OffsetContent(new PointF(value.X - LastRenderedWithDrawBounds.X, value.Y - LastRenderedWithDrawBounds.Y));
                }
                if (value.Width != drawBounds.Width)
                {
                    text.InvalidateCache();
                    rendering.PositionVersion = -1;
                }

                drawBounds = value;
            }
        }

        /// <summary>
        /// Returns an empty rectangle until a layout has produced pages.
        /// </summary>
        public RectangleF TextBounds
        {
            get
            {
                if (rendering.CalculatedPages.Count == 0)
                {
                    return Rectangle.Empty;
                }

                // In draft mode the rectangle starts at the draw bounds and takes its height from
                // the bottom coordinate of the last part of the last rendered line, truncated to
                // an integer.
                if (renderMode == RenderMode.Draft)
                {
                    if (rendering.LastRenderedLine == null || rendering.LastRenderedLine.RenderedParts.Count == 0)
                    {
                        return Rectangle.Empty;
                    }

                    int bottom = (int)rendering.LastRenderedLine.RenderedParts.Last().BoundsPx.Bottom;

                    return new RectangleF(drawBounds.X, drawBounds.Y, drawBounds.Width, bottom);
                }
                else if (renderMode == RenderMode.PrintLayout)
                {
                    if (rendering.CalculatedPages == null || rendering.CalculatedPages.Count == 0)
                    {
                        return Rectangle.Empty;
                    }
                    var firstPage = rendering.CalculatedPages.First();
                    var lastPage = rendering.CalculatedPages.Last();

                    return Rectangle.Round(new RectangleF(firstPage.BoundsPx.X, firstPage.BoundsPx.Y,
                                                                  lastPage.BoundsPx.Right - firstPage.BoundsPx.X, lastPage.BoundsPx.Bottom - firstPage.BoundsPx.Y));
                }
                else
                    return Rectangle.Empty;
            }
        }

        public int CursorIndex { get => cursorIndex; set => cursorIndex = value; }

        public int SelectionStart { get => selectionStart; set => selectionStart = value; }

        public int SelectionLength { get => selectionLength; set => selectionLength = value; }

        public InlineObject SelectedObject { get => selectedObject; set => selectedObject = value; }

        /// <summary>
        /// Screen-space cursor: the document rectangle from DrawSelection is zoomed and then
        /// shifted by the scroll offset, the reverse of PointFromScreen.
        /// </summary>
        public RectangleF CursorBounds
        {
            get
            {
                return DrawingUtils.OffsetRectangle(DrawingUtils.ZoomRectangle(documentCursorBounds, zoom), offset);
            }
        }

        private RectangleF DocumentCursorBounds
        {
            get
            {
                return documentCursorBounds;
            }
        }

        public RectangleF SelectionStartBounds => selectionStartBounds;

        public RectangleF SelectionEndBounds => selectionEndBounds;

        /// <summary>
        /// Derived on each read from the cursor index through GetLineIndex.
        /// </summary>
        public int CurrentLine { get => GetLineIndex(cursorIndex); }

        public SizeF DefaultSize { get => defaultSize; set => defaultSize = value; }

        public int SpaceBetweenPages { get => spaceBetweenPages; set => spaceBetweenPages = value; }

        public bool AutoResetCounters { get => autoResetCounters; set => autoResetCounters = value; }

        #endregion

        #region Calculating/Rendering

        /// <summary>
        /// Draft layout with zero width or height returns at once without setting calculated, so
        /// Draw keeps retrying until the bounds have a size.
        /// </summary>
        public void Calculate()
        {
            if (renderMode == RenderMode.Draft)
            {
                if (drawBounds.Width == 0 || drawBounds.Height == 0)
                {
                    return;
                }
            }

            // Relayout happens only when the text's size or position version differs from the one
            // stored after the last pass.
            if (rendering.SizeVersion != text.SizeVersion || rendering.PositionVersion != text.PositionVersion)
            {
                // State is cleared first so counters, pages and renderingY start fresh; the
                // measuring context is dropped so it is rebuilt with the current unit and scale.
                ClearState();
                DisposeMeasureContext();

                // The text is normalized before measuring; the section must be set up before the
                // first page because that page is built from the section's default page.
                text.Normalize();
                SetUpCurrentSection();
                AddFirstPage();

                var stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Start();
                // Measures every part and advances heading and list counters before any line
                // breaking, because LayoutParagraph works only on measured parts.
                var parentParts = CalculateSizes();
                stopWatch.Stop();
                long ms = stopWatch.ElapsedMilliseconds;

                stopWatch.Start();
                foreach (var parentPart in parentParts)
                {
                    LayoutParagraph(parentPart);
                }
                stopWatch.Stop();
                ms = stopWatch.ElapsedMilliseconds;
                // Storing the text's versions makes later Calculate calls return early until the
                // text changes again.
                calculated = true;
                rendering.PositionVersion = text.PositionVersion;
                rendering.SizeVersion = text.SizeVersion;
                rendering.ClearPreviousRenderedLines();
                // Remembered as the page total that headers and footers receive during the next
                // pass.
                previousPageCount = rendering?.CalculatedPages?.Count ?? 0;
            }
        }

        /// <summary>
        /// Produces one RenderedParagraph per paragraph, reusing cached rendered parts where the
        /// cache has them and measuring only parts whose size version changed. A paragraph that
        /// ends in a line break passes that break on as a StartLine part at the head of the next
        /// paragraph, and if the last paragraph ends in one, an extra paragraph holding only that
        /// break is appended, so the empty line after the break still gets a height.
        /// </summary>
        public List<RenderedParagraph> CalculateSizes()
        {
            var renderedParagraphList = new List<RenderedParagraph>(text.Paragraphs.Count);

            TextPart previousLineBreak = null;
            previousParagraph = null;

            foreach (var paragraph in text.Paragraphs.ToList())
            {
                // Counts headings and list items in document order, before the parts are measured,
                // because a changed number bumps the first part's versions and forces its
                // remeasurement below.
                CountHeadings(paragraph.Parts.First());

                RenderedParagraph renderedParagraph = new RenderedParagraph(paragraph);
                renderedParagraphList.Add(renderedParagraph);

                if (previousLineBreak != null)
                {
                    RenderedPart renderedPart = new RenderedPart(previousLineBreak, Dpi);
                    renderedPart.StartLine = true;
                    renderedPart.Size = CalculateSize(renderedPart);
                    renderedParagraph.Add(renderedPart);
                }

                foreach (TextPart part in paragraph.Parts)
                {
                    // Evaluates template elements first so generated text such as page numbers
                    // exists before the part is measured.
                    UpdatePart(part);

                    List<RenderedPart> renderedParts = rendering.GetRenderedParts(part);
                    if (renderedParts != null)
                    {
                        // More than one cached piece means the part was split across pages in an
                        // earlier pass; only the first piece is kept and the others are removed
                        // from the cache.
                        var isPagePartMultiPart = renderedParts.Count > 1;

                        var renderedPart = renderedParts.FirstOrDefault();
                        renderedPart.TextPart = part;
                        //remove from global storage
                        rendering.RemoveRenderedParts(renderedParts.Skip(1).ToList());

                        // Remeasures only when the text part's size version differs from the one
                        // the rendered part was measured at.
                        if (renderedPart.SizeVersion != part.SizeVersion)
                        {
                            renderedPart.Size = CalculateSize(renderedPart);
                            renderedPart.RenderedSourceArea = new RectangleF(renderedPart.RenderedSourceArea.Location, renderedPart.Size);
                            renderedPart.UpdateDescent(text.DefaultStyle);
                        }
                        else if (isPagePartMultiPart)
                        {
                            renderedPart.RenderedSourceArea = new RectangleF(renderedPart.RenderedSourceArea.Location, renderedPart.TextPart.GetSizeInPx(Dpi));
                            renderedPart.LineBounds = new RectangleF(renderedPart.LineBounds.Location, new SizeF(renderedPart.LineBounds.Width, renderedPart.TextPart.GetSizeInPx(Dpi).Height));
                            renderedPart.BoundsPx = renderedPart.LineBounds;
                            renderedPart.UpdateDescent(text.DefaultStyle);
                        }

                        renderedParagraph.Add(renderedPart);
                    }
                    else
                    {
                        RenderedPart renderedPart = new RenderedPart(part, Dpi);
                        renderedPart.Size = CalculateSize(renderedPart);
                        renderedPart.RenderedSourceArea = new RectangleF(renderedPart.RenderedSourceArea.Location, renderedPart.Size);
                        renderedPart.UpdateDescent(text.DefaultStyle);

                        renderedParagraph.Add(renderedPart);
                        rendering.AddRenderedPart(renderedPart);
                    }
                }

                // The first part that did not come from a carried line break is marked, so
                // DrawParts draws the bullet or number beside it.
                renderedParagraph.Parts.FirstOrDefault(x => !x.StartLine).IsFirstInParagraph = true;

                if (paragraph.Parts.Last().Type == TextPartType.LineBreak)
                {
                    previousLineBreak = paragraph.Parts.Last();
                }
                else
                    previousLineBreak = null;
            }

            // The last paragraph ended in a line break, so the trailing empty line gets a
            // paragraph of its own.
            if (previousLineBreak != null)
            {
                RenderedParagraph renderedParagraph = new RenderedParagraph(text.Paragraphs.Last());
                renderedParagraphList.Add(renderedParagraph);

                RenderedPart renderedPart = new RenderedPart(previousLineBreak, Dpi);
                renderedPart.StartLine = true;
                renderedPart.Size = CalculateSize(renderedPart);
                renderedParagraph.Add(renderedPart);
            }

            return renderedParagraphList;
        }

        /// <summary>
        /// Section, page and line breaks end a line; paragraph breaks are not treated as breaks
        /// here.
        /// </summary>
        private bool IsBreak(TextPart part)
        {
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

        /// <summary>
        /// A section break moves to the next defined section, or keeps the current one when no more
        /// exist; a page break flushes the pending lines onto the current page and starts a page
        /// marked as forced; a line break needs nothing beyond ending the line. Only these three
        /// types return true.
        /// </summary>
        private bool ProcessBreak(TextPart part, ref List<RenderedTextLine> lines)
        {
            if (part.Type == TextPartType.SectionBreak)
            {
                currentSectionIndex++;
                if (text.Definition != null && text.Definition.Sections.Count > currentSectionIndex)
                {
                    currentSection = text.Definition.Sections[currentSectionIndex];
                }
                return true;
            }
            else if (part.Type == TextPartType.PageBreak)
            {
                currentPage.RenderedLines.AddRange(lines);
                lines = new List<RenderedTextLine>();
                CreateAndAddPage(true);
                return true;
            }
            else if (part.Type == TextPartType.LineBreak)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Line breaks are 1 pixel wide and as tall as the scaled font, rounded up; tabs get a 30
        /// pixel placeholder that AdjustLineLayout later replaces with the width to the tab stop;
        /// inline objects use their own pixel size unless they are Marked, which are measured as
        /// text.
        /// </summary>
        private SizeF CalculateSize(RenderedPart part)
        {
            TextPart textPart = part.TextPart;
            if (textPart.InlineObject == null || textPart.Type == TextPartType.Marked)
            {
                if (textPart.Type == TextPartType.LineBreak)
                {
                    using (Font f2 = AdjustFont(GetStyle(textPart).Font))
                    {
                        return new SizeF(1, (float)Math.Ceiling((double)f2.Height));
                    }
                }
                else if (textPart.Text == "\t")
                {
                    using (Font f2 = AdjustFont(GetStyle(textPart).Font))
                    {
                        return new SizeF(30f, (float)Math.Ceiling((double)f2.Height));
                    }
                }
                else
                {
                    var measureArea = MeasureText(MeasureGraphics, part);
                    return measureArea;
                }
            }
            else
            {
                return textPart.InlineObject.GetSizeInPx(Dpi);
            }
        }

        /// <summary>
        /// Breaks one measured paragraph into lines. The width is read once from the page current
        /// at the start, each line gets its indent, is filled greedily by GetNextParts, measured,
        /// aligned and placed at renderingY, and in print layout a line overflowing the page either
        /// splits its content or moves to a new page. Lines wait in tempLines and are handed to a
        /// page when the page changes or the paragraph ends.
        /// </summary>
        public void LayoutParagraph(RenderedParagraph renderedParagraph)
        {
            float width = currentPage.InnerBoundsPx.Width;
            var lastPart = renderedParagraph.Parts.LastOrDefault();
            int lastPartIndex = -1;
            if (lastPart != null)
            {
                lastPartIndex = lastPart.ToIndex;
            }

            List<RenderedTextLine> tempLines = new List<RenderedTextLine>();
            int fromCharNumber = 0;

            // Space before the paragraph is added once, ahead of its first line; space after is
            // added once the last line is placed.
            renderingY += renderedParagraph.Paragraph.Definition.GetSpaceBeforeInPixels(Dpi);

            do
            {
                ApplyParagraphIndent(renderedParagraph.Paragraph.Definition, tempLines.Count == 0);

                TextPart breakPart = null;
                // GetNextParts advances fromCharNumber by at least one part on every call, which
                // is what ends the do-while loop.
                var parts = GetNextParts(renderedParagraph.Parts, width - bothIndents, ref fromCharNumber, out breakPart);
                if (parts.Count > 0)
                {
                    RenderedTextLine renderedLine = new RenderedTextLine();
                    renderedLine.Paragraph = renderedParagraph.Paragraph.Definition;
                    renderedLine.IsParagraphFirstLine = tempLines.Count == 0;
                    // The line is the paragraph's last when its final part ends at the same text
                    // index as the paragraph's final part.
                    renderedLine.IsParagraphLastLine = parts.LastOrDefault().ToIndex == lastPartIndex;

                    renderedLine.RenderedParts.AddRange(parts);

                    // Height, baseline and width must exist before AdjustLineLayout, which aligns
                    // and positions the parts from them.
                    CalculateLineAttributes(renderedLine);
                    AdjustLineLayout(renderedLine, renderedParagraph.Paragraph.Definition);

                    if (CheckEndOfPage(renderedLine))
                    {
                        // When the content could be split, the slices have been placed on pages
                        // already; continue in a do-while jumps straight to the loop condition, so
                        // the break handling below is skipped for that pass.
                        if (TrySplitContent(ref tempLines, ref renderedLine, parts.LastOrDefault().ToIndex == lastPartIndex))
                        {
                            continue;
                        }

                        currentPage.RenderedLines.AddRange(tempLines);
                        tempLines = new List<RenderedTextLine>();
                        // Lines gathered so far stay on the old page, and the overflowing line
                        // becomes the first line of the new one.
                        CreateAndAddPage();

                        //Move baseline to new page
                        renderedLine.Offset(0, currentPage.InnerBoundsPx.Y - renderedLine.BoundsPx.Y);
                    }

                    tempLines.Add(renderedLine);
                    rendering.AddLine(renderedLine);
                    renderedLine.ParentPage = currentPage;

                    // AdjustLineLayout made the line LineHeight times LineSpacing tall, so the
                    // next line starts below that spacing.
                    renderingY = renderedLine.BoundsPx.Bottom;
                }
                if (breakPart != null)
                {
                    // The break is handled after the line is placed, so a page break moves only
                    // the following lines to the new page.
                    ProcessBreak(breakPart, ref tempLines);
                }

            } while (fromCharNumber < renderedParagraph.Parts.Count);

            renderingY += renderedParagraph.Paragraph.Definition.GetSpaceAfterInPixels(Dpi);

            currentPage.RenderedLines.AddRange(tempLines);
        }

        /// <summary>
        /// Applies only to a line holding a single inline object that can be split across pages.
        /// The first slice fills the room left on the current page, and each further slice gets a
        /// new page, line and rendered part placed at that page's inner top-left. For an object
        /// 1500 pixels tall on a line at y 900 with the inner bottom at 1100 and inner height 1000,
        /// the slices are 200, 1000 and 300 pixels. Returns false, leaving the caller to move the
        /// line, when the first slice already covers the whole object.
        /// </summary>
        private bool TrySplitContent(ref List<RenderedTextLine> lines, ref RenderedTextLine line, bool isParagraphLastLine)
        {
            if (line.RenderedParts.Count == 1)
            {
                var part = line.RenderedParts[0];
                var inlineObject = part.TextPart.InlineObject;
                if (inlineObject != null && inlineObject.CanBeSplitToMultiplePages)
                {
                    var y = 0f;

                    var height = part.TextPart.GetSizeInPx(Dpi).Height;

                    // Only the final slice may end the paragraph; the flag is restored on the last
                    // line created below.
                    line.IsParagraphLastLine = false;

                    part.RenderedSourceArea = new RectangleF(
                                                    0,
                                                    y,
                                                    inlineObject.GetSizeInPx(Dpi).Width,
                                                    Math.Min(height - y, currentPage.InnerBoundsPx.Bottom - line.Y));

                    part.AdjustSourceArea();

                    part.BoundsPx = new RectangleF(part.BoundsPx.X, part.BoundsPx.Y, part.RenderedSourceArea.Width, part.RenderedSourceArea.Height);
                    part.LineBounds = part.BoundsPx;

                    // A zero-height first slice, when no room is left, is not added, so the object
                    // starts on the next page.
                    if (part.BoundsPx.Height > 0)
                    {
                        lines.Add(line);
                        rendering.AddLine(line);

                        currentPage.RenderedLines.AddRange(lines);
                    }

                    y += part.RenderedSourceArea.Height;

                    if (y >= height)
                    {
                        return false;
                    }

                    while (y < height)
                    {
                        var pageHeight = Math.Min(height - y, currentPage.InnerBoundsPx.Height);

                        RenderedPart newPart = new RenderedPart(part);
                        newPart.RenderedSourceArea = new RectangleF(0, y, inlineObject.GetSizeInPx(Dpi).Width, pageHeight);
                        newPart.AdjustSourceArea();

                        // Stops when the object's AdjustSourceArea leaves nothing more to draw.
                        if (newPart.RenderedSourceArea.Height <= 0)
                        {
                            break;
                        }

                        CreateAndAddPage();

                        RenderedTextLine newLine = new RenderedTextLine();
                        newLine.Paragraph = line.Paragraph;
                        newLine.ParentPage = currentPage;
                        newLine.IsParagraphFirstLine = false;

                        newPart.BoundsPx = new RectangleF(currentPage.InnerBoundsPx.X, currentPage.InnerBoundsPx.Y, newPart.RenderedSourceArea.Width, newPart.RenderedSourceArea.Height);
                        newPart.LineBounds = newPart.BoundsPx;
                        rendering.AddRenderedPart(newPart);

                        newLine.RenderedParts.Add(newPart);
                        newLine.BoundsPx = newPart.BoundsPx;
                        currentPage.RenderedLines.Add(newLine);
                        rendering.AddLine(newLine);
                        //Set Reference
                        line = newLine;

                        // Following content starts beneath the last slice.
                        renderingY = line.BoundsPx.Bottom;

                        y += newPart.RenderedSourceArea.Height;
                    }

                    line.IsParagraphLastLine = isParagraphLastLine;
                    // All lines were already handed to pages, so the caller continues with an
                    // empty list.
                    lines = new List<RenderedTextLine>(); ;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only print layout paginates; in draft mode every line stays on the single page that
        /// grows downward.
        /// </summary>
        private bool CheckEndOfPage(RenderedTextLine line)
        {
            if (renderMode == RenderMode.PrintLayout)
            {
                if (line.BoundsPx.Bottom > currentPage.InnerBoundsPx.Bottom)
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
                    lineIndent = paragraphDefinition.GetLeftIndentInPixels(Dpi);
                }
                else
                {
                    lineIndent = paragraphDefinition.GetFirstLineIndentInPixels(Dpi);
                }
            }
            else
            {
                lineIndent = paragraphDefinition.GetLeftIndentInPixels(Dpi);
            }
            bothIndents = lineIndent + paragraphDefinition.GetRightIndentInPixels(Dpi);
        }

        /// <summary>
        /// Places each part from the page's inner left plus alignment offset and indent, aligning
        /// baselines vertically, widening tab parts to the next tab stop and spreading justified
        /// lines through word offsets. Runs of right-to-left parts are laid out leftward and then
        /// shifted, so their order reverses inside a left-to-right line. Finally it sets the line
        /// bounds from the leftmost part.
        /// </summary>
        private void AdjustLineLayout(RenderedTextLine line, ParagraphDefinition paragraph)
        {
            if (line.RenderedParts.Count == 0)
            {
                return;
            }

            CalculateAlignment(line, paragraph);

            // Distance from the line's top to the common baseline; a part's top is that minus its
            // height plus its own baseline. With LineHeight 20 and LineBaseline 5, a 16 pixel part
            // with baseline 4 is placed 3 pixels below renderingY.
            float baseline = line.LineHeight - line.LineBaseline;

            float x = currentPage.InnerBoundsPx.Left + line.AlignmentXOffset + lineIndent;

            var lastPart = line.RenderedParts.Last();
            int tabCount = line.RenderedParts.Count(p => p.TextPart.Text == "\t");
            int tabIndex = 0;
            RenderedPart tabStartPart = null;
            float tabRectWidth = 0f;
            List<RenderedPart> tabRightToLeftParts = null;
            TabDefinition currentTab = null;

            List<RenderedPart> rightToLeftChars = new List<RenderedPart>(line.RenderedParts.Count);
            float rightToLeftOffset = 0;
            bool isInRightToLeft = false;
            bool paragraphIsRightToLeft = paragraph.IsRightToLeft;
            float lastRightPartEnd = 0;

            foreach (RenderedPart part in line.RenderedParts)
            {
                bool isLastPart = lastPart == part;
                float offset = 0;

                TextPart textPart = part.TextPart;
                part.Location = new PointF(x, this.renderingY + baseline - part.BoundsPx.Height + part.Baseline);

                if (textPart.Text == "\t")
                {
                    // A new tab ends the previous tab's section, so that section is aligned first
                    // and everything placed since it shifts by the change.
                    if (tabStartPart != null)
                    {
                        float offsetChange = AdjustTabParts(currentTab, tabStartPart, tabRectWidth, tabRightToLeftParts);
                        x += offsetChange;
                        part.Offset(offsetChange, 0);
                    }

                    var leftMargin = currentPage.Page.GetMargins(LengthUnit.Pixel, Dpi).Left;
                    // The next tab stop is found from the pen position relative to the page edge
                    // and left margin, and the tab part is widened to reach it.
                    currentTab = paragraph.GetNextTab(x - leftMargin - currentPage.BoundsPx.X, Dpi);
                    float length = (float)currentTab.GetOffsetInPixels(Dpi);
                    part.LineBounds = new RectangleF(part.BoundsPx.X, renderingY, length, line.LineHeight);
                    part.BoundsPx = new RectangleF(part.BoundsPx.X, part.BoundsPx.Y, length, part.BoundsPx.Height);
                    tabIndex++;
                    tabStartPart = part;
                    tabRectWidth = 0;
                    tabRightToLeftParts = new List<RenderedPart>();
                }
                else
                {
                    // Justification spacing goes only after breakable parts that follow the line's
                    // last tab, matching how CalculateAlignment counts gaps; the last part gets
                    // none.
                    if (!isLastPart && textPart.CanBreakAfter && tabIndex == tabCount && textPart.Text != FormattedText.Tab)
                    {
                        offset = line.WordOffset;
                    }

                    part.LineBounds = new RectangleF(part.BoundsPx.X, renderingY, part.BoundsPx.Width + offset, line.LineHeight);

                    // Text after a tab counts toward that tab's section, which right and center
                    // tabs use to shift it back.
                    if (tabRightToLeftParts != null)
                    {
                        tabRectWidth += part.Width;
                        tabRightToLeftParts.Add(part);
                    }
                }

                // Each right-to-left part is placed leftward from the pen. In a left-to-right
                // paragraph with the pen at 100, parts of width 10 and 20 land at 90 and 70, and
                // when the run ends both shift right by 30 to 120 and 100 and the pen moves to
                // 130, so the run fills 100 to 130 in reverse order.
                if (part.TextPart.IsRightToLeft)
                {
                    if (!isInRightToLeft && paragraphIsRightToLeft)
                    {
                        foreach (var item in rightToLeftChars)
                        {
                            item.Offset(-rightToLeftOffset, 0);
                        }

                        x -= (rightToLeftOffset * 2);
                        part.Offset(-rightToLeftOffset * 2, 0);

                        rightToLeftChars.Clear();
                        rightToLeftOffset = 0;
                    }

                    part.Offset(-part.Width, 0);
                    x -= part.Width;

                    x -= offset;

                    lastRightPartEnd += part.Width + offset;

                    if (!paragraphIsRightToLeft)
                    {
                        rightToLeftChars.Add(part);
                        rightToLeftOffset += part.Width + offset;
                    }

                    isInRightToLeft = true;
                }
                else
                {
                    // Leaving a right-to-left run inside a left-to-right paragraph: the run is
                    // shifted back to the right and the pen moves past it, as in the example
                    // above.
                    if (isInRightToLeft && !paragraphIsRightToLeft)
                    {
                        foreach (var item in rightToLeftChars)
                        {
                            item.Offset(rightToLeftOffset, 0);
                        }

                        x += rightToLeftOffset * 2;
                        part.Offset(rightToLeftOffset * 2, 0);
                        rightToLeftChars.Clear();
                        rightToLeftOffset = 0;
                    }

                    x += part.Width;
                    x += offset;

                    lastRightPartEnd += part.Width + offset;

                    isInRightToLeft = false;
                }
            }

            // The last tab section on the line is aligned after the loop, since no later tab
            // triggers it.
            if (tabStartPart != null)
            {
                x += AdjustTabParts(currentTab, tabStartPart, tabRectWidth, tabRightToLeftParts);
            }

            // A right-to-left run still open at the end of a left-to-right line is closed the same
            // way.
            if (isInRightToLeft && !paragraphIsRightToLeft)
            {
                foreach (var item in rightToLeftChars)
                {
                    item.Offset(rightToLeftOffset, 0);
                }

                x += rightToLeftOffset * 2;
                rightToLeftChars.Clear();
                rightToLeftOffset = 0;
            }

            if (!isInRightToLeft & paragraphIsRightToLeft)
            {
                foreach (var item in rightToLeftChars)
                {
                    item.Offset(-rightToLeftOffset, 0);
                }

                x -= rightToLeftOffset * 2;
                rightToLeftChars.Clear();
                rightToLeftOffset = 0;
            }

            //align items from right to left
            if (paragraphIsRightToLeft)
            {
                foreach (var item in line.RenderedParts)
                {
                    item.Offset(lastRightPartEnd, 0);
                }
            }

            RenderedPart lastNonZeroStartPart = line.RenderedParts.OrderBy(r => r.X).FirstOrDefault();
            // The line spans from its leftmost part to the page's inner right edge and is
            // LineHeight times LineSpacing tall, e.g. 20 times 1.5 gives 30 pixels.
            line.BoundsPx = RectangleF.FromLTRB(lastNonZeroStartPart.X, renderingY, currentPage.InnerBoundsPx.Right, renderingY + (line.LineHeight * paragraph.LineSpacing));
            line.StartContextX = currentPage.InnerBoundsPx.Left + lineIndent;
            line.StartContextY = renderingY;

        }

        /// <summary>
        /// Left tabs stay as they are. Right and center tabs shrink the tab part so the text after
        /// it ends at, or centres on, the stop, and shift that text by the same amount: a 100 pixel
        /// tab followed by 30 pixels of text becomes 70 pixels for a right tab or 85 for a center
        /// tab, moving the text 30 or 15 pixels left. The width never goes below zero, and the
        /// returned change lets the caller move its pen.
        /// </summary>
        private float AdjustTabParts(TabDefinition tab, RenderedPart tabPart, float tabSectionWidth, List<RenderedPart> tabSectionParts)
        {
            if (tab.Alignment == TabAlignment.Left)
            {
                return 0;
            }

            var tabPartWidth = tabPart.Width;

            if (tab.Alignment == TabAlignment.Right)
            {
                tabPartWidth = Math.Max(0, tabPartWidth - tabSectionWidth);
            }
            else if (tab.Alignment == TabAlignment.Center)
            {
                tabPartWidth = Math.Max(0, tabPartWidth - tabSectionWidth / 2);
            }

            var offsetDifference = tabPartWidth - tabPart.Width;

            if (offsetDifference != 0)
            {
                foreach (var part in tabSectionParts)
                {
                    part.Offset(offsetDifference, 0);
                }
            }

            tabPart.Width = tabPartWidth;
            tabPart.LineBounds = new RectangleF(tabPart.LineBounds.X, tabPart.LineBounds.Y, tabPart.Width, tabPart.LineBounds.Height);

            // The leader character is stored so DrawParts can fill the tab with repeated
            // characters.
            tabPart.TabChar = tab.LeaderCharacter;

            return offsetDifference;
        }

        /// <summary>
        /// Gets next chars that fit to line with max width
        /// </summary>
        /// <param name="maxWidth">Maximum allowed width</param>
        /// <param name="startFrom">Processing start char index, and modified to new start char index.</param>
        /// <param name="breakPart">If break is not reached then it is set to null.</param>
        /// <returns>List of RenderedParts to fit on one line.</returns>
        private List<RenderedPart> GetNextParts(List<RenderedPart> renderedParts, float maxWidth, ref int startFrom, out TextPart breakPart)
        {
            // Parts go into candidates until a part that allows a break after it commits them to
            // the line. On overflow the uncommitted candidates are dropped, and startFrom already
            // points past the last committed part, so they begin the next line.
            List<RenderedPart> renderedPartsForLine = new List<RenderedPart>();
            List<RenderedPart> candidates = new List<RenderedPart>();

            float currentWidth = 0;

            int originalStartPosition = startFrom;

            var hasBreak = false;
            var isBreakNeeded = false;
            breakPart = null;

            int i;
            for (i = startFrom; i < renderedParts.Count; i++)
            {
                RenderedPart part = renderedParts[i];

                if (currentWidth + part.Width > maxWidth)
                {
                    isBreakNeeded = true;
                    break;
                }

                candidates.Add(part);
                if (part.TextPart.CanBreakAfter)
                {
                    renderedPartsForLine.AddRange(candidates);
                    candidates.Clear();
                    startFrom = i + 1;
                }

                currentWidth += part.Width;

                // On a hard break the pending parts are committed and the last entry, the break
                // part itself, is removed from the line; the caller handles the break through
                // breakPart.
                if (IsBreak(part.TextPart))
                {
                    breakPart = part.TextPart;

                    renderedPartsForLine.AddRange(candidates);
                    renderedPartsForLine.RemoveAt(renderedPartsForLine.Count - 1);
                    candidates.Clear();
                    startFrom = i + 1;
                    isBreakNeeded = true;
                    hasBreak = true;
                    break;
                }
            }

            if (!isBreakNeeded && candidates.Count > 0)
            {
                renderedPartsForLine.AddRange(candidates);
            }

            // Nothing could be committed and no break was hit, so a single word is wider than the
            // line; the part after the candidates is split and its fitting head ends the line.
            if (renderedPartsForLine.Count == 0 && originalStartPosition < renderedParts.Count && !hasBreak)
            {
                renderedPartsForLine.AddRange(candidates);
                renderedPartsForLine.Add(GetPartOfNextWord(renderedParts, originalStartPosition + candidates.Count, maxWidth - currentWidth));
                startFrom = originalStartPosition + 1 + candidates.Count;

            }

            // Reaching the end of the parts without overflow or a break consumes the whole
            // paragraph.
            if (!isBreakNeeded)
            {
                startFrom = renderedParts.Count;
            }

            // Guarantees progress of at least one part, so the caller's loop ends even when
            // nothing fits.
            if (originalStartPosition == startFrom)
            {
                startFrom = startFrom + 1;
            }
            return renderedPartsForLine;
        }

        /// <summary>
        /// Binary-searches the number of leading characters whose measured width stays under
        /// maxWidth, then replaces the part in the list with a fitting head and a remaining tail,
        /// so the list grows by one. For 8 characters the search tries 4 first, then 6 or 2, until
        /// the bounds are at most one apart, and it always keeps at least one character.
        /// </summary>
        private RenderedPart GetPartOfNextWord(List<RenderedPart> renderedParts, int startFrom, float maxWidth)
        {
            RenderedPart renderedPart = renderedParts[startFrom];
            TextStyle textStyle = GetStyle(renderedPart.TextPart);
            //might break non-string rendered parts.
            string charsToFits = renderedPart.TextPart.Text.Substring(renderedPart.FromChar, renderedPart.ToChar - renderedPart.FromChar + 1);

            int start = 0;
            int end = charsToFits.Length;
            int splitPoint = (start + end) / 2;

            // A part of one character cannot be split and is returned whole, even if it overflows.
            if (charsToFits.Length <= 1)
            {
                return renderedPart;
            }

            while (true)
            {
                float width = MeasureText(MeasureGraphics, charsToFits, textStyle, splitPoint).Width;

                if (start == end || Math.Abs(start - end) == 1)
                {
                    if (splitPoint == 0)
                    {
                        splitPoint = 1;
                    }

                    string partOfWord = charsToFits.Substring(0, splitPoint);

                    RenderedPart renmderedWord = new RenderedPart(renderedPart.TextPart, Dpi);

                    renmderedWord.FromChar = renderedPart.FromChar;
                    renmderedWord.ToChar = renderedPart.FromChar + splitPoint - 1;
                    renmderedWord.Size = CalculateSize(renmderedWord);
                    renmderedWord.UpdateDescent(text.DefaultStyle);

                    RenderedPart restOfWord = new RenderedPart(renderedPart.TextPart, Dpi);
                    restOfWord.FromChar = renderedPart.FromChar + splitPoint;
                    restOfWord.BoundsPx = renderedPart.BoundsPx;
                    restOfWord.Size = CalculateSize(restOfWord);
                    restOfWord.UpdateDescent(text.DefaultStyle);

                    int indexOfPart = renderedParts.IndexOf(renderedPart);
                    // The head takes the original's position and the tail follows it, so the
                    // caller's next index lands on the tail.
                    renderedParts.Remove(renderedPart);
                    renderedParts.Insert(indexOfPart, renmderedWord);
                    renderedParts.Insert(indexOfPart + 1, restOfWord);
                    return renmderedWord;
                }

                if (width < maxWidth)
                {
                    start = splitPoint;
                }
                else
                {
                    end = splitPoint;
                }
                splitPoint = (start + end) / 2;
            }
        }

        /// <summary>
        /// Resets the layout position, the counters when enabled, and the cache's contents before a
        /// relayout.
        /// </summary>
        private void ClearState()
        {
            renderingY = 0;

            if (autoResetCounters)
            {
                ResetCounters();
            }

            rendering.Clear();
        }

        public void ResetCounters()
        {
            headingCounter.Reset();
            listCounter.Reset();
        }

        #region Evaluation at rendering
        /// <summary>
        /// True for template elements marked to be evaluated at rendering; CalculateLineAttributes
        /// uses it to flag lines whose content is dynamic.
        /// </summary>
        private bool ElementForEvaluation(TextPart part)
        {
            var templateElement = part.InlineObject as TemplateInlineElement;
            if (templateElement != null)
            {
                if (templateElement.Element.EvaluateAtRendering)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        private void CalculateAlignment(RenderedTextLine line, ParagraphDefinition paragraph)
        {
            float wordOffset = 0;
            int offset = 0;
            if (paragraph.HorizontalAlignment == HorizontalAlignment.Right)
            {
                offset = (int)(currentPage.InnerBoundsPx.Width - line.LineWidth - bothIndents);
            }

            else if (paragraph.HorizontalAlignment == HorizontalAlignment.Center)
            {
                offset = (int)((currentPage.InnerBoundsPx.Width - line.LineWidth - bothIndents) / 2);
            }

            else if (paragraph.HorizontalAlignment == HorizontalAlignment.Justified)
            {
                if (!line.IsParagraphLastLine)
                {
                    // Starting at -1 turns the count of breakable parts into a count of gaps:
                    // three breakable parts give two gaps, and a last part that is not breakable
                    // adds one back. A tab restarts the count so only gaps after it are stretched.
                    int wordCount = -1;

                    float lineWidth = 0;
                    float tabWidth = 0;
                    float nonTabWidth = 0;

                    foreach (RenderedPart part in line.RenderedParts)
                    {
                        if (part.TextPart.Text == FormattedText.Tab)
                        {
                            wordCount = -1;
                            // Tab positions are estimated from the widths before them, so
                            // lineWidth ends as the width up to the last tab and nonTabWidth as
                            // the full content width.
                            nonTabWidth += (int)paragraph.GetNextTab(nonTabWidth, Dpi).GetOffsetInPixels(Dpi);
                            lineWidth = nonTabWidth;
                        }
                        else
                        {
                            if (part.TextPart.CanBreakAfter)
                            {
                                wordCount++;
                            }
                            nonTabWidth += part.BoundsPx.Width;
                        }
                    }

                    if (!line.RenderedParts.LastOrDefault().TextPart.CanBreakAfter)
                    {
                        wordCount++;
                    }

                    if (wordCount > 0)
                    {
                        // The space left after the content, the extra first-line indent and both
                        // side indents is shared among the gaps; inner width 600, content 500, no
                        // indents and 4 gaps give 25 pixels per gap.
                        wordOffset = (float)((currentPage.InnerBoundsPx.Width - lineWidth - (nonTabWidth - lineWidth) - (line.IsParagraphFirstLine ? (lineIndent - paragraph.GetLeftIndentInPixels(Dpi)) : 0) - paragraph.GetRightIndentInPixels(Dpi) - paragraph.GetLeftIndentInPixels(Dpi)) / wordCount);
                    }

                    // A justified line is treated as filling the whole available width.
                    line.LineWidth = currentPage.InnerBoundsPx.Width - paragraph.GetRightIndentInPixels(Dpi) - paragraph.GetLeftIndentInPixels(Dpi) - (line.IsParagraphFirstLine ? lineIndent - paragraph.GetLeftIndentInPixels(Dpi) : 0);
                }
            }
            line.WordOffset = wordOffset;
            line.AlignmentXOffset = offset;
        }

        /// <summary>
        /// The line takes the tallest part's height and the largest baseline, and its width is the
        /// sum of part widths except section, paragraph and page break parts; line breaks still
        /// count.
        /// </summary>
        private void CalculateLineAttributes(RenderedTextLine line)
        {
            float maxHeight = 0;
            float maxBaseline = 0;
            float width = 0;

            foreach (var part in line.RenderedParts)
            {
                var textPart = part.TextPart;
                part.Line = line;
                if (textPart.Type != TextPartType.SectionBreak && textPart.Type != TextPartType.ParagraphBreak && textPart.Type != TextPartType.PageBreak)
                {
                    width += part.Width;
                }
                if (part.Height > maxHeight)
                {
                    maxHeight = part.Height;
                }

                if (part.Baseline > maxBaseline)
                {
                    maxBaseline = part.Baseline;
                }
            }

            // One template element evaluated at rendering is enough to mark the whole line as
            // dynamic.
            foreach (RenderedPart part in line.RenderedParts)
            {
                var elementForEvaluation = ElementForEvaluation(part.TextPart);
                if (elementForEvaluation)
                {
                    line.HasDynamicParts = true;
                    break;
                }
            }

            line.LineHeight = maxHeight;
            line.LineBaseline = maxBaseline;
            line.LineWidth = width;
        }

        /// <summary>
        /// Runs once per paragraph and is called with its first part. Headings advance the heading
        /// counter, numbered list items the list counter, and a new numbered list resets the whole
        /// list counter before counting; other paragraphs leave both counters alone. When the
        /// number text changes, the part's versions are bumped so CalculateSizes remeasures it.
        /// </summary>
        private void CountHeadings(TextPart lastPart)
        {
            if (previousParagraph != lastPart.Paragraph)
            {
                int headingLevel = lastPart.Paragraph.Definition.GetHeadingLevel();
                if (headingLevel != -1)
                {
                    headingCounter.IncrementHeading(headingLevel);

                    if (SetHeadingNumber(lastPart.Paragraph.Definition))
                    {
                        lastPart.IncreaseSizeVersion();
                        lastPart.IncreasePositionVersion();
                    }
                }
                else if (lastPart.Paragraph.Definition.ParagraphType == ParagraphType.NumberedList)
                {
                    int headingNumberingLevel = lastPart.Paragraph.Definition.Style.NumberingLevel;

                    listCounter.IncrementHeading(headingNumberingLevel);

                    if (SetListNumber(lastPart.Paragraph.Definition))
                    {
                        lastPart.IncreaseSizeVersion();
                        lastPart.IncreasePositionVersion();
                    }
                }
                else if (lastPart.Paragraph.Definition.ParagraphType == ParagraphType.NewNumberedList)
                {
                    int headingNumberingLevel = lastPart.Paragraph.Definition.Style.NumberingLevel;

                    listCounter.Reset();
                    listCounter.IncrementHeading(headingNumberingLevel);

                    if (SetListNumber(lastPart.Paragraph.Definition))
                    {
                        lastPart.IncreaseSizeVersion();
                        lastPart.IncreasePositionVersion();
                    }
                }
                previousParagraph = lastPart.Paragraph;
            }
        }

        /// <summary>
        /// Formats the heading number into ListNumber and reports whether it changed. Multi-level
        /// numbering passes the counters of every level to the current level's format, so a format
        /// "{0}.{1}" with counters 2 and 3 gives "2.3"; single-level numbering formats the counter
        /// at the paragraph's level with the first level's format. Without numbering the text is
        /// empty.
        /// </summary>
        private bool SetHeadingNumber(ParagraphDefinition paragraph)
        {
            string formattedNumber = "";
            Numbering numbering = paragraph.Style?.Numbering;
            if (numbering != null)
            {
                if (numbering.IsMultiLevel)
                {
                    List<string> levelNumbers = new();
                    // Every level is formatted with the paragraph's own numbering type.
                    for (int i = 0; i < numbering.Levels.Count; i++)
                    {
                        int parentLevelHeadingNumber = headingCounter.GetCounterNumber(i);

                        levelNumbers.Add(GetFormattedNumber(paragraph.NumberingType, parentLevelHeadingNumber));
                    }
                    formattedNumber = string.Format(numbering.Levels[paragraph.Style.NumberingLevel].Format, levelNumbers.ToArray());
                }
                else
                {
                    int headingNumber = headingCounter.GetCounterNumber(paragraph.Style.NumberingLevel);
                    string numberText = GetFormattedNumber(paragraph.NumberingType, headingNumber);
                    formattedNumber = string.Format(paragraph.Style.Numbering.Levels[0].Format, numberText);
                }
            }
            if (paragraph.ListNumber != formattedNumber)
            {
                paragraph.ListNumber = formattedNumber;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same formatting as SetHeadingNumber, driven by the list counter instead of the heading
        /// counter.
        /// </summary>
        private bool SetListNumber(ParagraphDefinition paragraph)
        {
            string formattedNumber = "";
            Numbering numbering = paragraph.Style?.Numbering;
            if (numbering != null)
            {
                if (numbering.IsMultiLevel)
                {
                    List<string> levelNumbers = new();
                    for (int i = 0; i < numbering.Levels.Count; i++)
                    {
                        int parentLevelNumber = listCounter.GetCounterNumber(i);

                        levelNumbers.Add(GetFormattedNumber(paragraph.NumberingType, parentLevelNumber));
                    }
                    formattedNumber = string.Format(numbering.Levels[paragraph.Style.NumberingLevel].Format, levelNumbers.ToArray());
                }
                else
                {
                    int headingNumber = listCounter.GetCounterNumber(paragraph.Style.NumberingLevel);
                    string numberText = GetFormattedNumber(paragraph.NumberingType, headingNumber);
                    formattedNumber = string.Format(paragraph.Style.Numbering.Levels[0].Format, numberText);
                }
            }

            if (paragraph.ListNumber != formattedNumber)
            {
                paragraph.ListNumber = formattedNumber;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Roman and letter types take the conversion result in lower or upper case; None and any
        /// type not listed fall back to decimal digits.
        /// </summary>
        private string GetFormattedNumber(NumberingType numberingType, int number)
        {
            if (numberingType == NumberingType.Numbers)
            {
                return number.ToString();
            }
            else if (numberingType == NumberingType.SmallRoman)
            {
                return (ConversionUtils.ToRoman(number).ToLower());
            }
            else if (numberingType == NumberingType.CapitalRoman)
            {
                return (ConversionUtils.ToRoman(number).ToUpper());
            }
            else if (numberingType == NumberingType.SmallLetters)
            {
                return (ConversionUtils.ToLetters(number).ToLower());
            }
            else if (numberingType == NumberingType.CapitalLetters)
            {
                return (ConversionUtils.ToLetters(number).ToUpper());
            }
            return number.ToString();
        }

        /// <summary>
        /// Places the new page directly below the previous one with the configured gap and the same
        /// left edge, using the current section's default page, so a section break takes effect
        /// from the next page created.
        /// </summary>
        private void CreateAndAddPage(bool pageBreak = false)
        {
            var previousPage = currentPage;

            currentPage = new RenderedPage(text, currentSection.DefaultPage,
                                           previousPage.BoundsPx.X,
                                           previousPage.BoundsPx.Bottom + spaceBetweenPages,
                                           currentSection.DefaultPage.Unit, Dpi);
            currentPage.WasPageBreak = pageBreak;
            AddNewPage(currentPage);
        }

        /// <summary>
        /// Returns the first page flagged as changed, or null when none is.
        /// </summary>
        private RenderedPage GetFirstChangedPage()
        {
            foreach (RenderedPage page in rendering.CalculatedPages)
            {
                if (page.WasChanged)
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// In print layout the first page is centred horizontally in the draw width divided by
        /// zoom: a 1000 pixel draw width at zoom 1 and an 800 pixel page give an x of 100, and a
        /// wider page starts at 0. In draft mode the page is the draw bounds themselves.
        /// </summary>
        private RenderedPage AddFirstPage()
        {
            if (renderMode == RenderMode.PrintLayout)
            {
                float xOffset = Math.Max((drawBounds.Width / zoom - currentSection.DefaultPage.Unit.ConvertTo(LengthUnit.Pixel, currentSection.DefaultPage.Size.Width, Dpi)) / 2, 0);
                currentPage = new RenderedPage(text, currentSection.DefaultPage, xOffset, 0, currentSection.DefaultPage.Unit, Dpi);
                AddNewPage(currentPage);
            }
            else
            {
                currentPage = new RenderedPage(text, drawBounds.X, drawBounds.Y, drawBounds.Width, drawBounds.Height, unit, Dpi);
                AddNewPage(currentPage);
            }
            currentPage.WasChanged = true;
            return currentPage;
        }

        /// <summary>
        /// Page indices follow insertion order, and renderingY jumps to the new page's inner top.
        /// Headers and footers are laid out only outside draft mode, and the renderers that lay
        /// them out run in draft mode, so they never add headers of their own.
        /// </summary>
        private void AddNewPage(RenderedPage page)
        {
            page.Index = rendering.CalculatedPages.Count;
            page.Page = currentSection.DefaultPage;
            page.Header = new RenderedPageSection(currentSection.Header, RectangleF.Empty, Dpi);
            page.Footer = new RenderedPageSection(currentSection.Footer, RectangleF.Empty, Dpi);

            rendering.CalculatedPages.Add(page);

            renderingY = page.InnerBoundsPx.Top;

            if (renderMode != RenderMode.Draft)
            {
                AddHeader(page, page.Index, previousPageCount);
                AddFooter(page, page.Index, previousPageCount);
            }
        }

        /// <summary>
        /// Uses the document's first section; without one it creates a millimeter page sized from
        /// defaultSize, with margins built from 20 and header and footer offsets of 15, and adds it
        /// to the document definition, creating that definition if needed, so later passes find it.
        /// </summary>
        private void SetUpCurrentSection()
        {
            currentSection = null;
            currentSectionIndex = 0;
            if (text.Definition != null && text.Definition.Sections.Count > 0)
            {
                currentSection = text.Definition.Sections[0];
            }

            if (currentSection == null)
            {
                currentSection = new Section(text);
                currentSection.DefaultPage = new DefinitionPage();
                currentSection.DefaultPage.Unit = LengthUnit.Milimeter;
                float width = Unit.ConvertTo(currentSection.DefaultPage.Unit, defaultSize.Width, Dpi);
                float height = Unit.ConvertTo(currentSection.DefaultPage.Unit, defaultSize.Height, Dpi);
                currentSection.DefaultPage.Size = new SizeF(width, height);
                currentSection.DefaultPage.Margins = new Margins(20);
                currentSection.DefaultPage.HeaderOffset = 15;
                currentSection.DefaultPage.FooterOffset = 15;
                if (text.Definition == null)
                {
                    text.Definition = new DocumentDefinition();
                }
                text.Definition.Sections.Add(currentSection);
            }
        }

        /// <summary>
        /// Lays the header text out with a separate draft renderer that knows this page's index and
        /// the previous page count, so page variables evaluate for this page. The header's offset
        /// is used as the draw height as it stands, while the header bounds directly above the
        /// inner area convert it to pixels.
        /// </summary>
        private void AddHeader(RenderedPage page, int pageIndex, int pageCount)
        {
            if (currentSection?.Header?.Text == null)
                return;

            RectangleF headerRect = new RectangleF(0, 0, page.InnerBoundsPx.Width, page.Page.HeaderOffset);

            // Initializer assignments run in the order written, so Text, assigned last, builds its
            // cache with the draft rendering type set just before it.
            TextRenderer t = new TextRenderer(Dpi, graphicsDpi)
            {
                ParentPageIndex = pageIndex,
                ParentPageCount = pageCount,
                RenderMode = RenderMode.Draft,
                Offset = offset,
                DrawBounds = Rectangle.Round(headerRect),
                Text = FormattedText.Copy(currentSection.Header.Text)
            };
            t.Calculate();
            RenderedTextCache renderedTextCache = t.Rendering;

            // Header parts are taken only if the header layout produced a page.
            if (renderedTextCache.CalculatedPages.Count > 0)
            {
                page.HeaderParts = renderedTextCache.GetRenderedParts();
            }

            float height = page.Unit.GetPrecisePixels(page.Page.HeaderOffset, Dpi);
            page.Header.Bounds = new RectangleF(page.InnerBoundsPx.X, page.InnerBoundsPx.Y - height, page.InnerBoundsPx.Width, height);
        }

        /// <summary>
        /// Mirrors AddHeader, with the footer placed directly below the page's inner area.
        /// </summary>
        private void AddFooter(RenderedPage page, int pageIndex, int pageCount)
        {
            if (currentSection?.Footer?.Text == null)
                return;

            RectangleF footerRect = new RectangleF(0, 0, page.InnerBoundsPx.Width, page.Page.FooterOffset);

            TextRenderer t = new TextRenderer(Dpi, graphicsDpi)
            {
                ParentPageIndex = pageIndex,
                ParentPageCount = pageCount,
                RenderMode = RenderMode.Draft,
                Offset = offset,
                DrawBounds = Rectangle.Round(footerRect),
                Text = FormattedText.Copy(currentSection.Footer.Text)
            };
            t.Calculate();

            RenderedTextCache renderedTextCache = t.Rendering;

            if (renderedTextCache.CalculatedPages.Count > 0)
            {
                page.FooterParts = renderedTextCache.GetRenderedParts();
            }

            float height = page.Unit.GetPrecisePixels((double)page.Page.FooterOffset, Dpi);
            page.Footer.Bounds = new RectangleF(page.InnerBoundsPx.X, page.InnerBoundsPx.Bottom, page.InnerBoundsPx.Width, height);
        }

        /// <summary>
        /// For template elements evaluated at rendering that expose a command, stores the evaluated
        /// text both for display and as the part's generated text; an unrecognised command stores
        /// null.
        /// </summary>
        private void UpdatePart(TextPart renderedPart)
        {
            var templateElement = renderedPart?.InlineObject as TemplateInlineElement;
            if (templateElement != null)
            {
                if (templateElement.Element.EvaluateAtRendering)
                {
                    ITemplateElement command = templateElement.Element as ITemplateElement;
                    if (command != null)
                    {
                        var text = EvaluatePageCommand(renderedPart, command.Command);
                        templateElement.Element.DisplayedInfoText = text;
                        renderedPart.GeneratedText = text;
                    }
                }
            }
        }

        /// <summary>
        /// Built-in names win over the Variables dictionary. Page numbers are one-based, a heading
        /// number is "0" outside headings, and a command of the form "Bookmark.Page:Intro" looks up
        /// the page of the bookmark named after the 14 character prefix, giving its one-based page
        /// or the part's own text when the bookmark is unknown. Anything else returns null.
        /// </summary>
        private string EvaluatePageCommand(TextPart renderedPart, string command)
        {
            switch (command)
            {
                case PageNumberVariable:
                    return (parentPageIndex + 1).ToString();
                case PageTotalNumberVariable:
                    return parentPageCount.ToString();
                case DocumentHeadingNumberVariable:
                    if (renderedPart.Paragraph.Definition.GetHeadingLevel() < 0)
                    {
                        return "0";
                    }
                    else
                    {
                        return headingCounter.GetHeadingNumber(renderedPart.Paragraph.Definition.GetHeadingLevel());
                    }
                default:
                    if (variables.ContainsKey(command))
                    {
                        return variables[command];
                    }

                    if (command.StartsWith("Bookmark.Page:"))
                    {
                        string name = command.Substring(14);
                        var page = rendering.GetBookmarkPage(name);
                        if (page == -1)
                        {
                            return renderedPart.Text;
                        }
                        return (page + 1).ToString();
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Measures the whole text of the part.
        /// </summary>
        public SizeF MeasureText(Graphics g, RenderedPart part)
        {
            return MeasureText(g, part, part.Text.Length);
        }

        /// <param name="lastCharIndex">Stop measuring after this char index.</param>
        private SizeF MeasureText(Graphics g, RenderedPart part, int lastCharIndex)
        {
            TextPart textPart = part.TextPart;

            if (part.Text == null)
            {
                return SizeF.Empty;
            }
            if (part.Text == "\t")
            {
                return part.Size;
            }
            if (textPart.Type != TextPartType.Marked && textPart.InlineObject != null)
            {
                return part.Size;
            }

            return MeasureText(g, part.Text, GetStyle(textPart), lastCharIndex, textPart.IsRightToLeft);
        }

        /// <summary>
        /// Measures the first lastCharIndex characters through a character range, using the
        /// right-to-left format for right-to-left text, and rounds the height up. If GDI+ returns
        /// no range regions, an empty string gets width 1 and the font height at Dpi, and other
        /// text falls back to MeasureString.
        /// </summary>
        private SizeF MeasureText(Graphics g, string text, TextStyle style, int lastCharIndex, bool isRightToLeft = false)
        {
            Font font = style?.Font ?? defaultFont;

            CharacterRange[] array = new[] { new CharacterRange(0, lastCharIndex) };

            Region[] measures;
            if (isRightToLeft)
            {
                DefaultRightToLeftMeasureFormat.SetMeasurableCharacterRanges(array);
                measures = g.MeasureCharacterRanges(text, font, measureRectangle, DefaultRightToLeftMeasureFormat);
            }
            else
            {
                DefaultMeasureFormat.SetMeasurableCharacterRanges(array);
                measures = g.MeasureCharacterRanges(text, font, measureRectangle, DefaultMeasureFormat);
            }
            SizeF size;
            if (measures.Length != 0)
            {
                size = measures[0].GetBounds(g).Size;
            }
            else
            {
                if (text == string.Empty)
                {
                    size = new Size(1, (int)font.GetHeight(Dpi));
                }
                else
                {
                    size = g.MeasureString(text, font);
                }
            }

            size.Height = (float)Math.Ceiling(size.Height);
            return size;
        }
        #endregion

        /// <summary>
        /// Wraps a GDI+ graphics object so the same drawing path serves both entry points.
        /// </summary>
        public void Draw(Graphics g, System.Drawing.Rectangle originalClip, bool preservePageUnit)
        {
            Draw(new GdiGraphics(g), originalClip, preservePageUnit);
        }

        public void Draw(IGraphics g, System.Drawing.Rectangle originalClip, bool preservePageUnit)
        {
            // The field is written directly, bypassing the GraphicsDpi setter, so scaleZoom and
            // the cache are not recomputed here.
            graphicsDpi = g.DpiY;
            if (!preservePageUnit)
            {
                g.PageUnit = GraphicsUnit;
            }

            // Calculates only when no layout exists since the last DPI change; after text edits
            // the caller must run Calculate itself before drawing.
            lock (calculationLock)
            {
                if (!calculated)
                {
                    Calculate();
                }
            }

            if (renderMode == RenderMode.PrintLayout)
            {
                g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.PanelBackgroundColor), drawBounds);
            }

            Region originalRegion = g.Clip;
            Matrix matrix = g.Transform;
            // The clip is moved into document coordinates by removing the scroll offset and
            // dividing by zoom, matching the translate-then-scale transform applied next.
            var clip = DrawingUtils.NegativeOffsetRectangle(originalClip, offset);
            clip = DrawingUtils.ZoomRectangle(clip, 1 / zoom);

            g.TranslateTransform(offset.X, offset.Y);
            if (zoom != 0)
                g.ScaleTransform(zoom, zoom);
            g.SetClip(clip, CombineMode.Intersect);

            // All paper and backgrounds are painted before any text, so one page's background
            // cannot cover text on a neighbouring page.
            foreach (var page in rendering.CalculatedPages)
            {
                DrawPagePaper(g, page, clip);
            }
            foreach (var page in rendering.CalculatedPages)
            {
                DrawPage(g, page, clip);
            }

            // The caller's transform and clip are restored, and the draw bounds are recorded for
            // the DrawBounds setter's content shift.
            g.Transform = matrix;
            g.Clip = originalRegion;

            lastRenderedWithDrawBounds = drawBounds;
        }

        #region Drawing

        public void DrawPageAt(Graphics g, RenderedPage page, System.Drawing.Rectangle originalClip, Point location)
        {
            DrawPageAt(new GdiGraphics(g), page, originalClip, location);
        }

        /// <summary>
        /// Draws one page so its top-left lands at the given location; the translation is appended
        /// to the caller's transform and the clip is adjusted to match. Page paper is not drawn
        /// here.
        /// </summary>
        public void DrawPageAt(IGraphics g, RenderedPage page, System.Drawing.Rectangle originalClip, Point location)
        {
            Matrix matrix = g.Transform;
            Point offsetDelta = new Point((int)(location.X - page.BoundsPx.X), (int)(location.Y - page.BoundsPx.Y));

            g.TranslateTransform(offsetDelta.X, offsetDelta.Y, MatrixOrder.Append);
            g.ScaleTransform(zoom, zoom);

            var clip = DrawingUtils.NegativeOffsetRectangle(originalClip, offsetDelta);
            clip = DrawingUtils.ZoomRectangle(clip, 1 / zoom);

            DrawPage(g, page, clip);

            g.Transform = matrix;
        }

        /// <summary>
        /// In print layout pages outside the clip are skipped. Header and footer parts are drawn in
        /// coordinates local to their bounds, with an outline shown only on screen.
        /// </summary>
        public void DrawPage(IGraphics g, RenderedPage page, System.Drawing.Rectangle clip)
        {
            if (renderMode == RenderMode.PrintLayout && !page.BoundsPx.IntersectsWith(clip))
            {
                return;
            }

            if (page.Header.Bounds.IntersectsWith(clip))
            {
                if (!renderForPrint)
                {
                    g.DrawRectangle(Pens.DodgerBlue, Rectangle.Round(page.Header.Bounds));
                }

                Matrix m = g.Transform;

                g.TranslateTransform(page.Header.Bounds.Location.X, page.Header.Bounds.Location.Y);

                DrawParts(g, page.HeaderParts, new Rectangle(0, 0, (int)page.Header.Bounds.Width, (int)page.Header.Bounds.Height));

                g.Transform = m;
            }

            DrawLines(g, page, clip);

            if (page.Footer.Bounds.IntersectsWith(clip))
            {
                if (!renderForPrint)
                {
                    g.DrawRectangle(Pens.DodgerBlue, Rectangle.Round(page.Footer.Bounds));
                }

                Matrix m = g.Transform;

                g.TranslateTransform(page.Footer.Bounds.Location.X, page.Footer.Bounds.Location.Y);

                DrawParts(g, page.FooterParts, new Rectangle(0, 0, (int)page.Footer.Bounds.Width, (int)page.Footer.Bounds.Height));

                g.Transform = m;
            }
        }

        /// <summary>
        /// Works on a copy of the page's lines; any exception while copying makes it retry, at most
        /// five times, and if all fail nothing is drawn.
        /// </summary>
        private void DrawLines(IGraphics g, RenderedPage page, System.Drawing.Rectangle clip)
        {
            List<RenderedTextLine> renderedLines = new List<RenderedTextLine>();
            for (int i = 0; i < 5; i++)
            {
                try { renderedLines = page.RenderedLines.ToList(); }
                catch { continue; }
                break;
            }

            foreach (RenderedTextLine line in renderedLines)
            {
                if (clip.IntersectsWith(Rectangle.Round(line.BoundsPx)))
                {
                    DrawParts(g, line.RenderedParts, clip);
                }
            }
        }

        /// <summary>
        /// Consecutive lines of one paragraph that has borders or a background are merged into one
        /// rectangle; a new paragraph first draws the rectangle gathered for the previous one.
        /// </summary>
        private void ProcessParagraphLine(IGraphics g, RenderedTextLine line)
        {
            if (line.Paragraph != null && line.Paragraph.Style != null)
            {
                ParagraphStyle style = line.Paragraph.Style;
                if (style.Borders != null || style.BackgroundColor != Color.Transparent)
                {
                    if (line.Paragraph != renderedParagraph)
                    {
                        DrawParagraphBordersAndFill(g);

                        renderedParagraph = line.Paragraph;
                        renderedParagraphBorderBounds = new RectangleF(line.X, line.Y, line.LineWidth, line.Height);
                    }
                    else
                    {
                        renderedParagraphBorderBounds = RectangleF.FromLTRB(
                            Math.Min(line.X, renderedParagraphBorderBounds.X),
                            Math.Min(line.Y, renderedParagraphBorderBounds.Y),
                            Math.Max(line.X + line.LineWidth, renderedParagraphBorderBounds.Right),
                            Math.Max(line.Y + line.Height, renderedParagraphBorderBounds.Bottom)
                            );
                    }
                }
            }
        }

        private void DrawParagraphBordersAndFill(IGraphics g)
        {
            if (renderedParagraph != null)
            {
                ParagraphStyle style = renderedParagraph.Style;
                if (style.BackgroundColor != Color.Transparent)
                {
                    using (SolidBrush brush = new SolidBrush(style.BackgroundColor))
                    {
                        var renderRect = renderedParagraphBorderBounds;
                        // Shifts the fill by half a pixel.
                        renderRect.Offset(0.5f, 0.5f);
                        g.FillRectangle(brush, renderRect);
                    }
                }
                if (style.Borders != null)
                {
                    style.Borders.DrawBorders(g, renderedParagraphBorderBounds);
                }
            }
        }

        /// <summary>
        /// On screen in print layout the page sheet is drawn first; then paragraph borders and
        /// fills and text backgrounds are painted under the text that DrawPage draws later.
        /// </summary>
        public void DrawPagePaper(IGraphics g, RenderedPage page, System.Drawing.Rectangle clip)
        {
            if (renderMode == RenderMode.PrintLayout && !page.BoundsPx.IntersectsWith(clip))
            {
                return;
            }

            if (renderMode == RenderMode.PrintLayout && !RenderForPrint)
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.TextBoxBackgroundColor), Rectangle.Round(page.BoundsPx));
                g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.TextBoxBorderColor), Rectangle.Round(page.BoundsPx));
            }

            var prevCompQuality = g.CompositingQuality;
            var prevSmoothing = g.SmoothingMode;
            g.CompositingQuality = CompositingQuality.HighSpeed;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (RenderedTextLine line in page.RenderedLines)
            {
                if (clip.IntersectsWith(Rectangle.Round(line.BoundsPx)))
                {
                    ProcessParagraphLine(g, line);
                }
            }
            //after last line we need to draw pargraph again
            if (renderedParagraph != null)
            {
                DrawParagraphBordersAndFill(g);
                renderedParagraph = null;
            }

            DrawTextBackgrounds(g, page, clip);

            g.CompositingQuality = prevCompQuality;
            g.SmoothingMode = prevSmoothing;
        }

        /// <summary>
        /// Fills each styled part's line bounds, which span the full line height and any
        /// justification spacing, so backgrounds of adjacent parts join up.
        /// </summary>
        private static void DrawTextBackgrounds(IGraphics g, RenderedPage page, System.Drawing.Rectangle clip)
        {
            //draw backgrounds before selection
            foreach (RenderedTextLine line in page.RenderedLines)
            {
                if (clip.IntersectsWith(Rectangle.Round(line.BoundsPx)))
                {
                    foreach (RenderedPart renderedPart in line.RenderedParts)
                    {
                        TextPart part = renderedPart.TextPart;
                        if (part.Style != null && part.Style.BackgroundBrush != null)
                        {
                            if (renderedPart.LineBounds.Width > 0)
                            {
                                g.FillRectangle(part.Style.BackgroundBrush.GetBrush(g, renderedPart.LineBounds), DrawingUtils.OffsetRectangle(Rectangle.Round(renderedPart.LineBounds), 0.5f));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each part inside the clip: the bullet or number beside a paragraph's first part, the
        /// inline object's background, the text itself for plain and Marked parts, and finally the
        /// object. Marked objects are left out when rendering for print.
        /// </summary>
        private void DrawParts(IGraphics g, List<RenderedPart> parts, Rectangle clip)
        {
            foreach (RenderedPart renderedPart in parts)
            {
                TextPart part = renderedPart.TextPart;

                if (renderedPart.BoundsPx.IntersectsWith(clip))
                {
                    if (renderedPart.IsFirstInParagraph)
                    {
                        DrawBulletOrNumbering(g, renderedPart);
                    }

                    InlineObject o = part.InlineObject;
                    if (o != null)
                    {
                        if (!renderForPrint || part.Type != TextPartType.Marked)
                        {
                            o.DrawBackground(g, renderedPart.BoundsPx);
                        }
                    }

                    TextStyle style = GetStyle(part);
                    if (style != null)
                    {
                        if (o == null || part.Type == TextPartType.Marked)
                        {
                            Brush brush = style.GetTextBrush(g, renderedPart.BoundsPx);
                            using (Font font = AdjustFont(style.Font))
                            {
                                if (renderedPart.Text == "\t")
                                {
                                    // Tabs are drawn as repeated leader characters filling the tab
                                    // width.
                                    g.DrawString(GetTabText(font, renderedPart.TabChar, renderedPart.Width), font, brush, renderedPart.BoundsPx, DefaultFormat);
                                }
                                else
                                {
                                    g.DrawString(renderedPart.Text, font, brush, renderedPart.BoundsPx, renderedPart.TextPart.IsRightToLeft ? RightToLeftFormat : DefaultFormat);
                                }
                            }
                        }
                    }

                    if (o != null)
                    {
                        if (!renderForPrint || part.Type != TextPartType.Marked)
                        {
                            o.Draw(g, renderedPart, renderedPart.BoundsPx, renderedPart.RenderedSourceArea, selectedObject == o, this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new font scaled by scaleZoom, so a 12 point font at ratio 2 becomes 24;
        /// callers dispose it. A ratio of zero leaves the size unchanged.
        /// </summary>
        private Font AdjustFont(Font font)
        {
            return new Font(font.FontFamily, font.Size * (scaleZoom == 0 ? 1 : scaleZoom), font.Style);
        }

        /// <summary>
        /// A space or zero leader draws nothing; otherwise the leader repeats as many whole times
        /// as fit, so 100 pixels with a 6 pixel dot gives 16 dots.
        /// </summary>
        private string GetTabText(Font font, char tabChar, float width)
        {
            if (tabChar == ' ' || tabChar == 0)
            {
                return "";
            }
            CharacterRange[] array = new[] { new CharacterRange(0, 1) };
            DefaultMeasureFormat.SetMeasurableCharacterRanges(array);

            Region[] measures = MeasureGraphics.MeasureCharacterRanges(tabChar.ToString(), font, measureRectangle, DefaultMeasureFormat);
            SizeF size = measures[0].GetBounds(MeasureGraphics).Size;
            int iterationCount = (int)(width / size.Width);
            return new string(tabChar, iterationCount);
        }

        /// <summary>
        /// Bullets are half the part's height, centred vertically, and sit in the gap between the
        /// left and first-line indents to the left of the part: a 20 pixel tall part gets a 10
        /// pixel bullet 5 pixels from its top. Numbers are drawn as ListNumber in a box as wide as
        /// that gap, at least 1 pixel.
        /// </summary>
        private void DrawBulletOrNumbering(IGraphics g, RenderedPart part)
        {
            TextPart textPart = part.TextPart;
            ParagraphDefinition paragraph = textPart.Paragraph.Definition;
            if (paragraph.ParagraphType == ParagraphType.BulletedList)
            {
                float size = part.BoundsPx.Height / 2;
                float height = part.BoundsPx.Height;

                float indentSize = Math.Max(paragraph.GetLeftIndentInPixels(Dpi) - paragraph.GetFirstLineIndentInPixels(Dpi), 1);

                RectangleF rect = new RectangleF(part.BoundsPx.X - indentSize, part.BoundsPx.Y + (height - size) / 2, size, size);

                if (paragraph.BulletType == BulletType.Square)
                {
                    g.FillRectangle(GetStyle(textPart).GetTextBrush(g, rect), rect);
                }
                else if (paragraph.BulletType == BulletType.Dot)
                {
                    g.FillEllipse(GetStyle(textPart).GetTextBrush(g, rect), rect);
                }
                else if (paragraph.BulletType == BulletType.Circle)
                {
                    g.DrawEllipse(new Pen(GetStyle(textPart).TextBrush.GetColor()), rect);
                }
                else if (paragraph.BulletType == BulletType.Dash)
                {
                    g.DrawLine(new Pen(GetStyle(textPart).TextBrush.GetColor()), rect.X, rect.Y + rect.Height / 2, rect.Right, rect.Y + rect.Height / 2);
                }
                else if (paragraph.BulletType == BulletType.Triangle)
                {
                    g.FillPolygon(GetStyle(textPart).GetTextBrush(g, rect), new PointF[] { new PointF(rect.X, rect.Y), new PointF(rect.X, rect.Bottom), new PointF(rect.Right, rect.Y + rect.Height / 2) });
                }
            }
            else if (paragraph.NumberingType != NumberingType.None)
            {
                float height = part.BoundsPx.Height;

                float indentSize = Math.Max(paragraph.GetLeftIndentInPixels(Dpi) - paragraph.GetFirstLineIndentInPixels(Dpi), 1);
                RectangleF rect = new RectangleF(part.BoundsPx.X - indentSize, part.BoundsPx.Y + (part.BoundsPx.Height - height) / 2, indentSize, height);
                var text = paragraph.ListNumber;
                g.DrawString(text, AdjustFont(GetStyle(textPart).Font), GetStyle(textPart).GetTextBrush(g, rect), rect);
            }
        }

        /// <summary>
        /// Walks every line once to build a path of selected rectangles and to find the cursor
        /// rectangle, which it stores for CursorBounds. A selected inline object takes over
        /// completely: it is outlined, the cursor goes to its left edge, and the text selection
        /// logic is skipped for every part.
        /// </summary>
        public void DrawSelection(Graphics g, RectangleF originalClip)
        {
            var clip = DrawingUtils.OffsetRectangle(originalClip, offset);

            g.TranslateTransform(offset.X, offset.Y);
            g.ScaleTransform(zoom, zoom);

            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            Pen shadowPen = new Pen(Color.FromArgb(128, Color.DodgerBlue), 5);
            Pen borderPen = new Pen(Color.FromArgb(200, Color.DodgerBlue));
            borderPen.DashStyle = DashStyle.Dot;
            Brush fillBrush;
            if (IsActive)
            {
                fillBrush = new SolidBrush(ApplicationRenderer.BasicStyle.TextHighlightColor);
            }
            else
            {
                fillBrush = new SolidBrush(ApplicationRenderer.BasicStyle.InactiveTextHighlightColor);
            }

            bool isInSelection = false;
            bool wasInSelection = false;
            bool setCursor = false;
            bool cursorHasBeenSet = false;

            RectangleF lastRect = Rectangle.Empty;
            RectangleF lastLineRect = Rectangle.Empty;
            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                foreach (RenderedPart part in line.RenderedParts)
                {
                    bool isEnd = false;

                    float selectionStartX = 0;
                    float selectionEndX = 0;

                    TextPart textPart = part.TextPart;
                    if (selectedObject != null)
                    {
                        if (textPart.InlineObject == selectedObject)
                        {
                            g.DrawRectangle(shadowPen, part.BoundsPx);
                            g.DrawRectangle(borderPen, DrawingUtils.InflateRectangle(part.BoundsPx, 3));

                            using (Font font = AdjustFont(GetStyle(textPart).Font))
                            {
                                documentCursorBounds = new RectangleF(part.LineBounds.X, part.BoundsPx.Y, 1, font.Height);
                                cursorHasBeenSet = true;
                                setCursor = false;
                            }
                        }
                        continue;
                    }

                    if (!wasInSelection)
                    {
                        // A part that ends exactly at the selection start, is last on its line,
                        // ends in a space or newline and is not its paragraph's last part is
                        // skipped, so the selection or cursor starts on the next line instead of
                        // after the trailing space.
                        if (part.FromIndex + part.Text.Length == selectionStart && line.RenderedParts.Last() == part && (part.Text.EndsWith(" ") || part.Text.EndsWith(FormattedText.NewLine)) && part.TextPart.Paragraph.Parts.Last() != part.TextPart)
                        {

                        }
                        else
                        {
                            // The part containing the selection start yields a start offset
                            // measured from its left edge, or from the right edge for
                            // right-to-left text.
                            if (part.FromIndex <= selectionStart && part.FromIndex + part.Text.Length >= selectionStart)
                            {
                                if (textPart.IsRightToLeft)
                                {
                                    selectionStartX = part.Width - GetPartialWidth(MeasureGraphics, part, selectionStart - part.FromIndex); ;
                                }
                                else
                                {
                                    selectionStartX = GetPartialWidth(MeasureGraphics, part, selectionStart - part.FromIndex);
                                }
                                isInSelection = true;
                            }
                            else if (textPart.IsRightToLeft)
                            {
                                if (part.FromIndex < selectionStart)
                                {
                                    selectionStartX = 0;
                                }
                                else
                                {
                                    selectionStartX = part.Width;
                                }
                            }

                            // The part containing the selection end yields an end offset and
                            // closes the selection; with an empty selection start and end fall in
                            // the same part.
                            if (part.FromIndex <= selectionStart + selectionLength && part.FromIndex + part.Text.Length >= selectionStart + selectionLength)
                            {
                                if (textPart.IsRightToLeft)
                                {
                                    selectionEndX = part.Width - GetPartialWidth(MeasureGraphics, part, selectionStart + selectionLength - part.FromIndex); ;
                                }
                                else
                                {
                                    selectionEndX = GetPartialWidth(MeasureGraphics, part, selectionStart + selectionLength - part.FromIndex);
                                }
                                isEnd = true;
                                isInSelection = false;
                                wasInSelection = true;
                            }
                            else if (textPart.IsRightToLeft)
                            {
                                if (part.FromIndex + part.Text.Length < selectionStart + selectionLength)
                                {
                                    selectionEndX = part.Width;
                                }
                                else
                                {
                                    selectionEndX = 0;
                                }
                            }


                        }
                        // Parts lying wholly inside the selection are caught here: the first part
                        // beginning after the start opens the selection, and one beginning after
                        // the end closes it.
                        if (!wasInSelection)
                        {
                            if (!isInSelection && part.FromIndex > selectionStart)
                            {
                                isInSelection = true;
                            }
                            else if (isInSelection && part.FromIndex > selectionStart + selectionLength)
                            {
                                isInSelection = false;
                                wasInSelection = true;
                            }
                        }
                    }

                    // Set when the end landed on a line without a last part; the cursor is then
                    // placed on the part that follows.
                    if (setCursor)
                    {
                        documentCursorBounds = new RectangleF(part.LineBounds.X + selectionStartX, part.BoundsPx.Y, 1, part.BoundsPx.Height);
                        if (documentCursorBounds.Height == 0)
                        {
                            using (Font font = AdjustFont(GetStyle(textPart).Font))
                            {
                                documentCursorBounds.Height = font.Height;
                            }
                        }
                        setCursor = false;
                        cursorHasBeenSet = true;
                    }

                    if (isEnd)
                    {
                        // An empty selection records a cursor rectangle as a fallback; after a
                        // line or page break it goes one part height below the break.
                        if (selectionLength == 0)
                        {
                            if (textPart.Type == TextPartType.LineBreak || textPart.Type == TextPartType.PageBreak)
                            {
                                lastLineRect = new RectangleF(line.X, part.BoundsPx.Y + part.BoundsPx.Height, 1, part.BoundsPx.Height);
                            }
                            else
                            {
                                lastLineRect = new RectangleF(part.LineBounds.X + selectionStartX, part.BoundsPx.Y, 1, part.BoundsPx.Height);
                            }
                        }

                        if (textPart.Type != TextPartType.LineBreak && textPart.Type != TextPartType.PageBreak)
                        {
                            if (part.TextPart.IsRightToLeft)
                            {
                                path.AddRectangle(new RectangleF(part.LineBounds.X + selectionEndX, part.LineBounds.Y, Math.Abs(selectionEndX - selectionStartX), part.LineBounds.Height));
                            }
                            else
                            {
                                path.AddRectangle(new RectangleF(part.LineBounds.X + selectionStartX, part.LineBounds.Y, selectionEndX - selectionStartX, part.LineBounds.Height));
                            }
                            lastRect = new RectangleF(part.LineBounds.X + selectionStartX, part.LineBounds.Y, 1, Math.Max(part.LineBounds.Height, GetStyle(textPart).Font.GetHeight(Dpi)));
                        }
                        selectionEndBounds = new RectangleF(part.LineBounds.X + selectionEndX, part.LineBounds.Y, 1, part.LineBounds.Height);

                        // When the cursor sits at the selection end, it takes the end rectangle
                        // with the part's height, or the scaled font height if the part is flat.
                        if (!cursorHasBeenSet && cursorIndex == selectionStart + selectionLength)
                        {
                            if (line.LastPart != null)
                            {
                                documentCursorBounds = selectionEndBounds;
                                documentCursorBounds.Y = part.BoundsPx.Y;
                                documentCursorBounds.Height = part.BoundsPx.Height;
                                if (documentCursorBounds.Height == 0)
                                {
                                    using (Font font = AdjustFont(GetStyle(textPart).Font))
                                    {
                                        documentCursorBounds.Height = font.Height;
                                    }
                                }
                                cursorHasBeenSet = true;
                            }
                            else
                            {
                                setCursor = true;
                            }
                        }
                    }

                    // Parts inside the selection are filled whole when no offsets apply, otherwise
                    // from the start offset to the right edge, or from the left edge to the offset
                    // for right-to-left text.
                    if (isInSelection)
                    {
                        if (selectionStartX == 0 && selectionEndX == 0)
                        {
                            path.AddRectangle(part.LineBounds);
                            selectionStartBounds = new RectangleF(part.LineBounds.X, part.LineBounds.Y, 1, part.LineBounds.Height);
                            lastRect = selectionStartBounds;
                        }
                        else
                        {
                            if (part.TextPart.IsRightToLeft)
                            {
                                path.AddRectangle(new RectangleF(part.LineBounds.X, part.LineBounds.Y, selectionStartX, part.LineBounds.Height));
                            }
                            else
                            {
                                path.AddRectangle(new RectangleF(part.LineBounds.X + selectionStartX, part.LineBounds.Y, part.LineBounds.Width - selectionStartX, part.LineBounds.Height));
                            }
                            selectionStartBounds = new RectangleF(part.LineBounds.X + selectionStartX, part.LineBounds.Y, 1, part.LineBounds.Height);
                            lastRect = selectionStartBounds;
                        }

                        if (cursorIndex == selectionStart && !cursorHasBeenSet)
                        {
                            documentCursorBounds = selectionStartBounds;
                            if (documentCursorBounds.Height == 0)
                            {
                                using (Font font = AdjustFont(GetStyle(textPart).Font))
                                {
                                    documentCursorBounds.Height = font.Height;
                                }
                            }
                            cursorHasBeenSet = true;
                        }
                    }
                }
            }

            // Without an exact position the cursor falls back to the empty-selection rectangle,
            // then to the last selection rectangle, with a 20 pixel height when none is known.
            if (!cursorHasBeenSet)
            {
                if (!lastLineRect.IsEmpty)
                {
                    documentCursorBounds = lastLineRect;
                    if (documentCursorBounds.Height == 0)
                    {
                        documentCursorBounds.Height = 20;
                    }
                }
                else
                {
                    documentCursorBounds = lastRect;
                    if (documentCursorBounds.Height == 0)
                    {
                        documentCursorBounds.Height = 20;
                    }
                }
            }

            if (IsActive)
            {
                var oldSmoothing = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.None;
                g.FillRectangle(cursorBrush, documentCursorBounds);
                g.SmoothingMode = oldSmoothing;
            }

            g.FillPath(fillBrush, path);

            fillBrush.Dispose();

            // Clears the entire transform, including any the caller set before the call.
            g.ResetTransform();
        }

        /// <summary>
        /// Falls back to DefaultTextStyle and then to the text's default style when the part has no
        /// style.
        /// </summary>
        private TextStyle GetStyle(TextPart textPart)
        {
            if (textPart == null || textPart.Style == null)
            {
                return defaultTextStyle ?? text.DefaultStyle;
            }
            return textPart.Style;
        }

        /// <summary>
        /// Measuring up to the part's full length returns the stored width, so it matches the width
        /// used in layout.
        /// </summary>
        private float GetPartialWidth(Graphics g, RenderedPart part, int lastCharIndex)
        {
            if (lastCharIndex == part.Text.Length)
            {
                return part.Width;
            }

            return MeasureText(g, part, lastCharIndex).Width;
        }

        /// <summary>
        /// Converts the point to document coordinates and tests each page's header before its
        /// footer, returning a new section object built from the page's section.
        /// </summary>
        public RenderedPageSection GetHeaderOrFooterAt(Point screenLocation)
        {
            PointF location = screenLocation;
            location = DrawingUtils.OffsetPoint(location, -offset.X, -offset.Y);
            location = new PointF(location.X / zoom, location.Y / zoom);


            foreach (var page in rendering.CalculatedPages)
            {
                if (page.Header.Bounds.Contains(location))
                {
                    return new RenderedPageSection(page.Page.Section.Header, page.Header.Bounds, Dpi);
                }
                else if (page.Footer.Bounds.Contains(location))
                {
                    return new RenderedPageSection(page.Page.Section.Footer, page.Footer.Bounds, Dpi);
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the part under the point by its line bounds and returns the object only when the
        /// point lies within the object's own width, so the justification space after it returns
        /// null.
        /// </summary>
        public InlineObject GetObjectAt(PointF screenLocation)
        {
            PointF location = screenLocation;
            location = DrawingUtils.OffsetPoint(location, -offset.X, -offset.Y);
            location = new PointF(location.X / zoom, location.Y / zoom);

            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                foreach (RenderedPart part in line.RenderedParts)
                {
                    if (part.LineBounds.Contains(location))
                    {
                        return GetObjectAt(part.TextPart, new PointF(location.X - part.LineBounds.X, location.Y - part.LineBounds.Y));
                    }
                }
            }
            return null;
        }

        public RenderedPart GetRenderedPartAt(PointF screenLocation)
        {
            PointF location = screenLocation;
            location = DrawingUtils.OffsetPoint(location, -offset.X, -offset.Y);
            location = new PointF(location.X / zoom, location.Y / zoom);

            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                foreach (RenderedPart part in line.RenderedParts)
                {
                    if (part.LineBounds.Contains(location))
                    {
                        return part;
                    }
                }
            }
            return null;
        }

        private InlineObject GetObjectAt(TextPart part, PointF location)
        {
            if (part.InlineObject != null)
            {
                if (part.InlineObject.GetSizeInPx(Dpi).Width > location.X)
                {
                    return part.InlineObject;
                }
            }
            return null;
        }

        public int GetTextPositionAt(PointF screenLocation)
        {
            PointF location = screenLocation;
            location = PointFromScreen(location);
            return GetTextRealPositionAt(location);
        }

        /// <summary>
        /// Uses only the x coordinate, testing at the part's mid-height; to the left of the line it
        /// returns the line's start index, otherwise the last index that is not a break.
        /// </summary>
        public int GetPositionAtLine(RenderedTextLine line, float x)
        {

            foreach (RenderedPart part in line.RenderedParts)
            {
                //if we are in the X
                if (part.LineBounds.X <= x && part.LineBounds.Right >= x)
                {
                    return GetRealTextPositionAt(part, new PointF(x - part.LineBounds.X, part.LineBounds.Height / 2));
                }
            }
            if (x < line.X)
            {
                return line.GetStartPartIndex();
            }
            else
            {
                return line.GetLastNonBreakIndex();
            }
        }

        /// <summary>
        /// Lays the text out first if nothing is rendered. While scanning, it remembers a fallback
        /// for each line whose top is above the point: the line's start if the point is left of it,
        /// otherwise just past its end. A point inside a part returns the exact character position.
        /// </summary>
        public int GetTextRealPositionAt(PointF location)
        {
            lock (calculationLock)
            {
                if (rendering.RenderedLines.Count == 0)
                {
                    Calculate();
                }
            }

            int textIndex = 0;
            foreach (RenderedTextLine line in rendering.RenderedLines)
            {
                if (line.BoundsPx.Y < location.Y)
                {
                    if (line.BoundsPx.X > location.X)
                    {
                        textIndex = line.FromIndex;
                    }
                    else
                    {
                        textIndex = line.ToIndex + 1;
                    }
                }

                if (line.BoundsPx.Contains(location))
                {
                    foreach (RenderedPart part in line.RenderedParts)
                    {
                        if (part.LineBounds.Contains(location))
                        {
                            return GetRealTextPositionAt(part, new PointF(location.X - part.LineBounds.X, location.Y - part.LineBounds.Y));
                        }
                    }
                }
            }

            return textIndex;
        }

        /// <summary>
        /// A position just after a line's trailing space is moved back one, so the cursor stays at
        /// the end of that line; if the last part ends at 41 with a space, 42 becomes 41.
        /// </summary>
        public static int AdjustPositionAtEndOfLine(RenderedTextLine line, int position)
        {
            if (line.LastPart.ToIndex == position - 1 && line.LastPart.Text.EndsWith(" "))
            {
                return position - 1;
            }

            return position;
        }

        /// <summary>
        /// Adds up single-character widths until they pass the x offset and picks the nearer edge
        /// of that character: with widths 8 and 8, x 11 gives the index after the first character
        /// and x 13 the index after the second. Right-to-left text does the same from the right.
        /// Breaks give the index after the break, and inline objects give the index after them when
        /// clicked in their right half.
        /// </summary>
        private int GetRealTextPositionAt(RenderedPart part, PointF screenLocation)
        {
            PointF location = screenLocation;
            TextPart textPart = part.TextPart;
            if (textPart.Type == TextPartType.Text)
            {
                if (textPart.IsRightToLeft)
                {
                    float right = part.Width;
                    float left = 0;

                    for (int i = 0; i < part.Text.Length; i++)
                    {
                        right -= MeasureText(MeasureGraphics, part.Text.Substring(i, 1), GetStyle(textPart), 1, true).Width;

                        if (right < location.X)
                        {
                            if (left + (right - left) / 2 > location.X)
                            {
                                return part.FromIndex + i + 1;
                            }
                            else
                            {
                                return part.FromIndex + i;
                            }
                        }
                        left = right;
                    }

                    return part.FromIndex + part.Text.Length;
                }
                else
                {
                    float right = 0;
                    float left = 0;

                    for (int i = 0; i < part.Text.Length; i++)
                    {
                        right += MeasureText(MeasureGraphics, part.Text.Substring(i, 1), GetStyle(textPart), 1, false).Width;

                        if (right > location.X)
                        {
                            if (left + (right - left) / 2 < location.X)
                            {
                                return part.FromIndex + i + 1;
                            }
                            else
                            {
                                return part.FromIndex + i;
                            }
                        }
                        left = right;
                    }

                    return part.FromIndex + part.Text.Length;
                }
            }
            else if (textPart.Type == TextPartType.LineBreak || textPart.Type == TextPartType.PageBreak)
            {
                return textPart.FromIndex + 1;
            }
            else
            {
                if (textPart.InlineObject != null)
                {
                    if ((part.BoundsPx.Width / 2) < location.X)
                    {
                        return textPart.FromIndex + textPart.Text.Length;
                    }
                }
                return textPart.FromIndex;
            }
        }

        #region Scroll
        /// <summary>
        /// The offset is the negated scroll position, so scrolling down moves content up.
        /// </summary>
        public void SetScroll(int x, int y)
        {
            offset.X = -x;
            offset.Y = -y;
        }
        #endregion

        /// <summary>
        /// Draws nothing while inactive or when the cursor has no height; the blink state switches
        /// between the white and black brushes.
        /// </summary>
        public void DrawCursor(Graphics g, bool cursorBlink)
        {
            if (!IsActive)
            {
                return;
            }
            var old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.None;
            if (CursorBounds.Height != 0)
            {
                if (cursorBlink)
                {
                    g.FillRectangle(cursorBrush2, CursorBounds);
                }
                else
                {
                    g.FillRectangle(cursorBrush, CursorBounds);
                }
            }
            g.SmoothingMode = old;
        }

        /// <summary>
        /// Regenerates generated parts with section index and position counters that start at zero.
        /// </summary>
        public void UpdateGeneratedParts()
        {
            int currentSectionIndex = 0;
            int currentPosition = 0;
            text.UpdateGeneratedParts(ref currentSectionIndex, ref currentPosition);
        }

        private RenderingType GetRenderingType()
        {
            if (renderMode == RenderMode.Draft)
            {
                return RenderingType.Continuous;
            }
            else if (renderMode == RenderMode.PrintLayout)
            {
                return RenderingType.Paged;
            }
            return RenderingType.Paged;
        }

        #region IDisposable Members
        /// <summary>
        /// Disposes the measuring context and then blocks until pending finalizers have run.
        /// </summary>
        public void Dispose()
        {
            DisposeMeasureContext();

            GC.WaitForPendingFinalizers();
        }
        #endregion

        private void DisposeMeasureContext()
        {
            measureContext?.Dispose();
            measureContext = null;
        }

        /// <summary>
        /// Removes the scroll offset and divides by zoom; with offset (0,-200) and zoom 2, screen
        /// point (100,100) becomes (50,150).
        /// </summary>
        public PointF PointFromScreen(PointF screenPoint)
        {
            PointF location = screenPoint;
            location = DrawingUtils.OffsetPoint(location, -offset.X, -offset.Y);
            location = new PointF(location.X / zoom, location.Y / zoom);

            return location;
        }
        /// <summary>
        /// The size is only divided by zoom, since scrolling moves the location but not the size.
        /// </summary>
        public RectangleF BoundsFromScreen(RectangleF screenBounds)
        {
            RectangleF location = screenBounds;
            location = DrawingUtils.OffsetRectangle(screenBounds, -offset.X, -offset.Y);
            location = new RectangleF(location.X / zoom, location.Y / zoom, screenBounds.Width / zoom, screenBounds.Height / zoom);

            return location;
        }
        /// <summary>
        /// Counts lines across pages in order and returns the index of the last line starting at or
        /// before the position, clamped to the text length. A position just after a line that ends
        /// in a space counts as the next line; past the last line the last index is returned, or -1
        /// when there are no lines.
        /// </summary>
        public int GetLineIndex(int index)
        {
            if (index > text.Length)
            {
                index = text.Length;
            }

            RenderedTextLine oldLine = null;
            int oldResult = 0;
            int result = 0;

            foreach (RenderedPage page in rendering.CalculatedPages)
            {
                foreach (RenderedTextLine line in page.RenderedLines)
                {
                    if (index < line.FromIndex)
                    {
                        if (oldLine != null)
                        {
                            if (index == oldLine.ToIndex + 1)
                            {
                                if (oldLine.LastPart.Text.EndsWith(" "))
                                {
                                    oldResult++;
                                }
                            }
                        }
                        return oldResult;
                    }
                    else if (index >= line.FromIndex)
                    {
                        oldResult = result;
                        oldLine = line;
                    }

                    result++;
                }
            }
            return result - 1;
        }

        /// <summary>
        /// Highlights each selected object part with a fill, a thick highlight outline and a thin
        /// white outline, then clears the whole transform.
        /// </summary>
        public void DrawObjectPartSelection(Graphics g, List<IObjectPartSelection> selectedObjectParts)
        {
            using (var fillBrush = new SolidBrush(ApplicationRenderer.BasicStyle.TextHighlightColor))
            using (var parentPen = new Pen(ApplicationRenderer.BasicStyle.TextHighlightColor, 3))
            using (var whitePen = new Pen(Color.White, 1))
            {
                g.TranslateTransform(offset.X, offset.Y);
                g.ScaleTransform(zoom, zoom);

                foreach (var selectedPart in selectedObjectParts)
                {
                    Rectangle bounds = selectedPart.GetBounds(this);
                    g.FillRectangle(fillBrush, bounds);
                    g.DrawRectangle(parentPen, bounds);
                    g.DrawRectangle(whitePen, bounds);
                }

                g.ResetTransform();
            }
        }

        /// <summary>
        /// Marks the layout stale, recomputes the font scale ratio, e.g. 300 / 96 = 3.125, and
        /// replaces the cache for the current text and mode.
        /// </summary>
        private void UpdateAfterDpiChanged()
        {
            calculated = false;
            scaleZoom = Dpi / graphicsDpi;

            rendering = new RenderedTextCache(text, GetRenderingType(), Dpi);
        }
    }
}
#endregion
