/*
 * Keeps one OverviewElementField per element of OverviewElements, places them in rows in
 * LayoutFields and paints them in OnPaint. A diagram's picture comes from a thumbnail cache that
 * fills on first paint. Assigning OverviewElements calls UpdateContent, which rebuilds the fields,
 * disposes the cached thumbnails and lays the tiles out again. A resize also lays them out again,
 * first recomputing ThumbSize when ThumbnailAutoSize is set. Tile bounds are kept in content
 * coordinates, so painting and hit testing shift by AutoScrollPosition. MainForm must be set for
 * double clicks to act and for UpdateFieldHighlight to find a diagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms;

/// <summary>
/// Shows overview elements (diagrams and folders) as tiles under a title: a diagram as its
/// thumbnail, a folder as its name. A double click opens the element in the main window; a tile
/// with an action (ActionOverviewElementField) runs the action instead. The panel scrolls when
/// the tiles do not fit.
/// </summary>
public class OverviewThumbnailsPanel : UserControl
{
    /// <summary>
    /// The tiles in element order; LayoutFields sets their Bounds, which OnPaint and
    /// OnMouseDoubleClick read.
    /// </summary>
    private readonly List<OverviewElementField> fields = new List<OverviewElementField>();
    /// <summary>
    /// Images made for diagrams and owned by this panel; they are disposed in UpdateContent and
    /// Dispose, and are not cleared when ThumbSize changes, so an older image is stretched into the
    /// current tile rectangle.
    /// </summary>
    private readonly Dictionary<Diagram, Image> thumbnails = new Dictionary<Diagram, Image>();
    private List<IOverviewElement>? overviewElements;
    /// <summary>
    /// The tile painted with the thicker border; UpdateContent creates new field objects, so no
    /// tile matches this until UpdateFieldHighlight runs again.
    /// </summary>
    private OverviewElementField? activeField;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MainForm? MainForm { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Folder? ContextFolder { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<IOverviewElement>? OverviewElements
    {
        get { return overviewElements; }
        // Only assigning the property relays the tiles; adding to the same list object does not.
        set { overviewElements = value; UpdateContent(); }
    }

    public string Title { get; set; } = "";
    public Color TitleColor { get; set; } = Color.FromArgb(80, 0, 0, 0);
    public Size ThumbSize { get; set; } = new Size(200, 150);
    public bool ThumbnailAutoSize { get; set; }
    public bool AllowedReorder { get; set; }
    public bool AllowedEditing { get; set; }
    public bool ShowPlusButton { get; set; }
    public int MaximumHeight { get; set; } = int.MaxValue;
    public Padding ContentPadding { get; set; } = new Padding(10);
    /// <summary>
    /// Padding.All returns -1 when the four sides differ, so reading PanelPadding then gives -1.
    /// </summary>
    public int PanelPadding { get => ContentPadding.All; set => ContentPadding = new Padding(value); }
    public Color FieldBackColor { get; set; } = Color.FromArgb(60, 0, 0, 0);
    public Color FieldBorderColor { get; set; } = Color.FromArgb(60, 0, 0, 0);
    public Color ActiveFieldBorderColor { get; set; } = Color.FromArgb(120, 0, 0, 0);

    public OverviewThumbnailsPanel()
    {
        DoubleBuffered = true;
        AutoScroll = true;
        ResizeRedraw = true;
    }

    /// <summary>
    /// The title band is twice the font height, or zero when Title is empty so the tiles start at
    /// the top padding.
    /// </summary>
    private int TitleHeight => string.IsNullOrEmpty(Title) ? 0 : Font.Height * 2;

    /// <summary>Lays the tiles out again, with new thumbnails for the diagrams.</summary>
    public void UpdateContent()
    {
        fields.Clear();
        // The cache fills again lazily, through GetThumbnail, the next time the panel paints.
        foreach (Image image in thumbnails.Values)
            image.Dispose();
        thumbnails.Clear();
        foreach (IOverviewElement element in overviewElements ?? new List<IOverviewElement>())
            fields.Add(new OverviewElementField(element));
        LayoutFields();
        Invalidate();
    }

    /// <summary>Frames the tile of the diagram that is active in the main window.</summary>
    public void UpdateFieldHighlight()
    {
        var activeDiagram = (MainForm?.GetActiveMdiChild() as IDiagramForm)?.Diagram;
        activeField = fields.FirstOrDefault(x => x.Element == activeDiagram);
        Invalidate();
    }

    /// <summary>Chooses a tile size that fits the panel's width with the tiles' aspect ratio.</summary>
    public void SetAutoThumbSize()
    {
        // The width is capped by the current ThumbSize, so repeated calls can shrink tiles but
        // never widen them. For example, a 200-wide tile in a 150-wide panel with 10 padding per
        // side gives min(200, 130) = 130 and a height of 130 * 3 / 4 = 97.
        int width = Math.Max(80, Math.Min(ThumbSize.Width, ClientSize.Width - ContentPadding.Horizontal));
        ThumbSize = new Size(width, width * 3 / 4);
        LayoutFields();
    }

    /// <summary>The height that shows every tile: title, rows of tiles and padding.</summary>
    public int GetTotalContentHeight()
    {
        // AutoScrollPosition.Y is zero or negative, so subtracting it adds the scrolled distance
        // to the lowest tile bottom. The result is capped at MaximumHeight.
        int bottom = fields.Count == 0 ? 0 : fields.Max(x => x.Bounds.Bottom) - AutoScrollPosition.Y;
        return Math.Min(MaximumHeight, Math.Max(TitleHeight, bottom) + ContentPadding.Bottom);
    }

    private void LayoutFields()
    {
        int gap = 10;
        int x = ContentPadding.Left, y = ContentPadding.Top + TitleHeight;
        // At least one tile wide, so a very narrow panel still gets one tile per row instead of a
        // negative width.
        int availableWidth = Math.Max(ThumbSize.Width, ClientSize.Width - ContentPadding.Horizontal);
        foreach (OverviewElementField field in fields)
        {
            // Wraps only when the row already holds a tile. With padding 10, 420 available and
            // 200-wide tiles, x runs 10, then 220 (420 ≤ 430, fits), then 430 (630 > 430, wraps),
            // so two tiles per row.
            if (x > ContentPadding.Left && x + ThumbSize.Width > ContentPadding.Left + availableWidth)
            {
                x = ContentPadding.Left;
                // A row is the thumbnail, one text line for the name and the gap.
                y += ThumbSize.Height + Font.Height + gap;
            }
            field.Bounds = new Rectangle(x, y, ThumbSize.Width, ThumbSize.Height + Font.Height);
            x += ThumbSize.Width + gap;
        }
        // Only a height is requested, so the panel scrolls vertically down to the lowest tile plus
        // the bottom padding.
        AutoScrollMinSize = new Size(0, fields.Count == 0 ? 0 : fields.Max(f => f.Bounds.Bottom) + ContentPadding.Bottom);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        if (ThumbnailAutoSize)
            SetAutoThumbSize();
        else
            LayoutFields();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Graphics g = e.Graphics;
        // Shifts drawing by the scroll offset so content-coordinate bounds land where they show on
        // screen.
        g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
        if (TitleHeight > 0)
            using (var titleBrush = new SolidBrush(TitleColor))
            using (var titleFont = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold))
                g.DrawString(Title, titleFont, titleBrush, ContentPadding.Left, ContentPadding.Top);
        using var back = new SolidBrush(FieldBackColor);
        using var border = new Pen(FieldBorderColor);
        using var activeBorder = new Pen(ActiveFieldBorderColor, 2);
        using var format = new StringFormat { Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
        foreach (OverviewElementField field in fields)
        {
            // Bounds include the name line; the picture area is ThumbSize at the top of the tile.
            var imageBounds = new Rectangle(field.Bounds.Location, ThumbSize);
            g.FillRectangle(back, imageBounds);
            // Only diagrams get a picture; a folder shows the empty background and its name.
            if (field.Element is Diagram diagram)
                g.DrawImage(GetThumbnail(diagram), imageBounds);
            g.DrawRectangle(field == activeField ? activeBorder : border, imageBounds);
            g.DrawString(field.Element.Name, Font, SystemBrushes.ControlText, new RectangleF(field.Bounds.X, imageBounds.Bottom, field.Bounds.Width, Font.Height), format);
        }
    }

    /// <summary>
    /// The first paint of each diagram calls BitmapDiagramExporter at the current ThumbSize and
    /// screen DPI; later paints reuse the cached image.
    /// </summary>
    private Image GetThumbnail(Diagram diagram)
    {
        if (!thumbnails.TryGetValue(diagram, out Image? image))
            thumbnails[diagram] = image = BitmapDiagramExporter.GetThumbnail(diagram, ThumbSize, ScreenDpi);
        return image;
    }

    private int ScreenDpi
    {
        get
        {
            // Creates a Graphics for the control and disposes it right after reading DpiX, on
            // every call.
            using (Graphics g = CreateGraphics())
                return (int)g.DpiX;
        }
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        // Converts the click to content coordinates; scrolled 100 down, AutoScrollPosition.Y is
        // -100, so a click at y 20 tests 120.
        var location = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
        OverviewElementField? field = fields.FirstOrDefault(x => x.Bounds.Contains(location));
        // Without a tile under the pointer or a MainForm, the double click does nothing.
        if (field == null || MainForm == null)
            return;
        if (field is ActionOverviewElementField actionField)
            actionField.PerformAction(MainForm.ApplicationProcessor);
        else
            MainForm.NavigateToFolderOrDiagram(field.Element.Uid);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            foreach (Image image in thumbnails.Values)
                image.Dispose();
        base.Dispose(disposing);
    }
}
