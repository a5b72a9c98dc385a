using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;
using ElleRen.Svg;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// This is a group of ribbon items which have related functionality
/// </summary>
public class RibbonGroup(string localizationName) : IShortcutKeysTarget
{
    #region Data Members

    private RibbonGroupLayout layout = RibbonGroupLayout.TopBottom;
    private List<RibbonItem> items = [];

    private Rectangle collapsedBounds;
    private Rectangle fullBounds;
    private AnyImage icon;
    private bool showDialogButton;
    private Rectangle dialogButtonBounds;
    private Rectangle headerBounds;
    private int priority;
    private bool isCollapsed;
    private bool isOpenAsDropDown;
    private RibbonGroupDisplayStyle style;
    private bool isMouseDown;
    private bool dialogButtonHover;
    private bool dialogButtonClicked;

    private bool invalidated = true;
    private bool enabled = true;
    #endregion

    #region Events

    /// <summary>
    /// A delegate used to respond to the DialogOpening event
    /// </summary>
    public delegate void DialogOpeningEventHandler(object sender, EventArgs e);

    /// <summary>
    /// This event is raised when the dialog button is pressed
    /// </summary>
    public event DialogOpeningEventHandler DialogOpening;

    /// <summary>
    /// This function raises the DialogOpening event
    /// </summary>
    /// <param name="e">Not used</param>
    protected void OnDialogOpening(EventArgs e)
    {
        // The ribbon is notified before the group's own subscribers. This needs an Owner, since
        // RibbonBar is reached through it.
        RibbonBar.OnDialogOpen(new RibbonGroupEventArgs(this));
        DialogOpening?.Invoke(this, e);
    }
    #endregion

    #region Properties
    /// <summary>
    /// This is the tab that owns this group
    /// </summary>
    public RibbonTab Owner { get; set; }

    public FloatingRibbonGroup FloatingOwner
    { get; internal set; }

    /// <summary>
    /// This is the Ribbon control
    /// </summary>
    public RibbonBar RibbonBar => Owner?.RibbonBar;

    public bool IsEmpty
    { get; internal set; }

    /// <summary>
    /// This is the programmatic name of the group
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// This is an object that can be attached for specific purposes
    /// </summary>
    public object Tag { get; set; }

    public string LocalizationName
    { get; set; } = localizationName;

    /// <summary>
    /// This is the text displayed for the group
    /// </summary>
    public string Text { get; set; } = localizationName;

    /// <summary>
    /// This is the way the group is laid out
    /// </summary>
    public RibbonGroupLayout Layout
    {
        get => layout;
        set => layout = value;
    }
    /// <summary>
    /// This contains the items that the group contains
    /// </summary>
    public List<RibbonItem> Items
    {
        get => items;
        set => items = value;
    }
    /// <summary>
    /// This is the location where I will draw the group
    /// </summary>
    public Rectangle Bounds => IsCollapsed ? collapsedBounds : fullBounds;

    /// <summary>
    /// If this parameter is true, the header of the group is displayed
    /// </summary>
    public bool IsHeaderDisplayed => Owner.Type != RibbonTabType.TitleBar && RibbonBar.RibbonType != RibbonType.Compacted;

    /// <summary>
    /// This is the location where the group will be when it is collapsed
    /// </summary>
    public Rectangle CollapsedBounds
    {
        get => collapsedBounds;
        set => collapsedBounds = value;
    }

    /// <summary>
    /// This is the location where the group will be when it isn't collapsed
    /// </summary>
    public Rectangle FullBounds
    {
        get => fullBounds;
        set => fullBounds = value;
    }
    /// <summary>
    /// This is the padding around the items in the group
    /// </summary>
    public int Padding => RibbonBar.ScaledGroupPadding;

    /// <summary>
    /// This is the horizontal offset between items in the group
    /// </summary>
    public int HorizontalItemOffset => RibbonBar.ScaledHorizontalItemOffset;

    /// <summary>
    /// This is the vertical offset between items in the group
    /// </summary>
    public int VerticalItemOffset => RibbonBar.ScaledVerticalItemOffset;

    /// <summary>
    /// This is the height of the text strip at the bottom of the group
    /// </summary>
    public int HeaderHeight
    {
        get
        {
            // Kept in step with IsHeaderDisplayed: title-bar tabs and the compacted ribbon have no
            // header.
            if (Owner != null && (Owner.Type == RibbonTabType.TitleBar || Owner.RibbonBar.RibbonType == RibbonType.Compacted))
            {
                return 0;
            }
            return RibbonBar.ScaledGroupHeaderHeight;
        }
    }

    /// <summary>
    /// This is the icon for the dialog for this group
    /// </summary>
    public AnyImage Icon
    {
        get => icon;
        set => icon = value;
    }

    /// <summary>
    /// Measured from the group's own origin rather than from Location. Example: Padding 3, size
    /// 100x90, header 20 gives (3, 3, 94, 64).
    /// </summary>
    public Rectangle InnerBounds => new(Padding, Padding,
        Width - Padding * 2, Height - Padding * 2 - HeaderHeight);

    /// <summary>
    /// This is the location of the group
    /// </summary>
    public Point Location
    {
        get => Bounds.Location;
        set
        {
            // Both rectangles move together, so switching the collapsed state does not make the
            // group jump.
            collapsedBounds.Location = value;
            fullBounds.Location = value;
        }
    }
    /// <summary>
    /// This is the width of the group
    /// </summary>
    public int Width => Bounds.Width;

    /// <summary>
    /// This is the height of the group
    /// </summary>
    public int Height
    {
        get => Bounds.Height;
        set
        {
            // Both heights stay equal for the same reason.
            collapsedBounds.Height = value;
            fullBounds.Height = value;
        }
    }

    /// <summary>
    /// If this parameter is true the dialog button is displayed on the group
    /// </summary>
    public bool ShowDialogButton
    {
        get => showDialogButton;
        set => showDialogButton = value;
    }

    /// <summary>
    /// This is the location of the dialog button
    /// </summary>
    public Rectangle DialogButtonBounds
    {
        get => dialogButtonBounds;
        private set => dialogButtonBounds = value;
    }

    /// <summary>
    /// This is the location of the header for the group
    /// </summary>
    public Rectangle HeaderBounds
    {
        get => headerBounds;
        private set => headerBounds = value;
    }

    /// <summary>
    /// This is the priority that this group will be collapsed in.  0 is the lowest priority
    /// and is collapsed first.
    /// </summary>
    public int Priority
    {
        get => priority;
        set => priority = value;
    }

    /// <summary>
    /// If this parameter is true, the group is collapsed
    /// </summary>
    public bool IsCollapsed
    {
        get
        {
            // OneButton style counts as collapsed whatever isCollapsed holds.
            if (Style == RibbonGroupDisplayStyle.OneButton)
            {
                return true;
            }
            return isCollapsed;
        }
        set => isCollapsed = value;
    }

    /// <summary>
    /// If this group is collapsed and this parameter is true, then this group will be
    /// displayed as a drop down instead of collapsed on the Ribbon.
    /// </summary>
    public bool IsOpenAsDropDown
    {
        get => isOpenAsDropDown;
        set => isOpenAsDropDown = value;
    }

    /// <summary>
    /// This is the style used to display the items within the group
    /// </summary>
    public RibbonGroupDisplayStyle Style
    {
        // An open drop-down always reports OneButton, which in turn makes IsCollapsed true. The
        // setter stores the raw value and restyles auto buttons at once.
        get => isOpenAsDropDown ? RibbonGroupDisplayStyle.OneButton : style;

        set
        {
            style = value;
            UpdateButtonDisplayStyles(style);
        }
    }


    public bool Enabled
    {
        get => enabled;

        set => enabled = value;
    }

    public int CollapsePriority
    {
        get; set;
    }

    protected bool IsMouseDown => isMouseDown;
    #endregion

    #region Methods

    /// <summary>
    /// Initialize a new instance of the GarreTix.Ribbon.RibbonControl.RibbonGroup class.
    /// </summary>
    /// <param name="owner">This is the tab that will own this group</param>
    /// <param name="group">This is the group that we will copy</param>
    public RibbonGroup(RibbonTab owner, RibbonGroup group) : this(group.LocalizationName)
    {
        // Fields are copied directly, so the Style setter does not run and buttons are not
        // restyled. Name, icon, enabled and the collapsed and drop-down flags are not copied.
        Owner = owner;
        priority = group.priority;
        showDialogButton = group.showDialogButton;
        style = group.style;
        Text = group.Text;
        collapsedBounds = group.collapsedBounds;
        fullBounds = group.fullBounds;
        layout = group.layout;
        Tag = group.Tag;
        // The copy starts with the same handlers. Because delegates are immutable, later
        // subscriptions on either group stay separate.
        DialogOpening = group.DialogOpening;

        foreach (var item in group.items)
        {
            RibbonItem x = item.Clone();
            x.ParentGroup = this;
            // Passing true drops a separator that leads the source group, so the copy can hold one
            // fewer item.
            AddItem(x, true);
        }
    }

    /// <summary>
    /// This function adds an item to the end of the group
    /// </summary>
    /// <param name="item">The item to add</param>
    /// <param name="ommitLeadingSeparator">True to skip a separator added to an empty group</param>
    public RibbonItem AddItem(RibbonItem item, bool ommitLeadingSeparator = true)
    {
        // A separator offered as the first item is not added, and null is returned instead of the
        // item.
        if (ommitLeadingSeparator && item is RibbonSeparator && items.Count == 0)
        {
            return null;
        }

        item.ParentGroup = this;
        items.Add(item);
        // Forces CalculateLayout on the next DrawFull.
        invalidated = true;
        if (RibbonBar != null)	// Ribbon Bar could be null if we are in the RibbonDesigner
        {
            RibbonBar.RegisterShortcutKeys(item); // Resolve shortcut keys
        }

        return item;
    }

    public void RemoveItem(RibbonItem item)
    {
        // Cleared even when the item was not in this group.
        item.ParentGroup = null;
        items.Remove(item);
        invalidated = true;
        if (RibbonBar != null) // Ribbon Bar could be null if we are in the RibbonDesigner
        {
            RibbonBar.RegisterShortcutKeys(item);   // Resolve shortcut keys
        }
    }

    /// <summary>
    /// This function draws the group in the group window
    /// </summary>
    /// <param name="e">This contains the graphics object that you will draw the ribbon on</param>
    public void Draw(PaintEventArgs e, PaintContext context)
    {
        // A floating group always draws its full contents, because the drop-down exists to show
        // them.
        if (IsCollapsed && !context.IsFloatingGroup)
        {
            DrawCollapsed(e, context);
        }
        else
        {
            DrawFull(e, context);
        }
    }

    /// <summary>
    /// This function draws the collapsed group
    /// </summary>
    /// <param name="e"></param>
    private void DrawCollapsed(PaintEventArgs e, PaintContext context)
    {
        Graphics g = e.Graphics;
        int dpi = RibbonBar.DeviceDpi;

        DrawGroupBackground(g, collapsedBounds);

        if (RibbonBar.RibbonType == RibbonType.Compacted)
        {
            // Reserves a scaled 12-wide arrow strip on the right; the button area runs from Left +
            // 2 up to that strip. Example: 40 wide with a 16 small icon gives a 26-wide area, with
            // the icon centred in it.
            int downArrowWidth = ApplicationRenderer.Scale(12, RibbonBar);
            Rectangle buttonBounds = Rectangle.FromLTRB(collapsedBounds.Left + 2, collapsedBounds.Top,
                collapsedBounds.Right - downArrowWidth, collapsedBounds.Bottom);
            if (icon != null)
            {
                int iconWidth = Math.Min(RibbonBar.ScaledSmallIconSize.Width, buttonBounds.Height);
                Rectangle buttonIconBounds = new(buttonBounds.X + (buttonBounds.Width - iconWidth) / 2,
                    buttonBounds.Y + (buttonBounds.Height - iconWidth) / 2, iconWidth, iconWidth);
                DrawGroupIcon(g, buttonIconBounds, dpi);
            }
            else
            {
                using (SolidBrush brush = new(RibbonBar.Style.ItemForeColor))
                using (StringFormat fmt = new()
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Center,
                    Trimming = StringTrimming.Character,
                    FormatFlags = StringFormatFlags.NoWrap
                })
                {
                    g.DrawString(Text, RibbonBar.Style.ItemFont, brush, buttonBounds, fmt);
                }
            }

            CommonShapes.DrawDownArrow(g, RibbonBar.Style.ItemForeColor,
                new Rectangle(buttonBounds.Right,
                buttonBounds.Y + (buttonBounds.Height - downArrowWidth) / 2, downArrowWidth, downArrowWidth));
        }
        else
        {
            const int buffer = 3;
            const int arrowHeight = 10;
            // The icon square uses the shorter side less 3 on each edge and is centred
            // horizontally at the top. Example: 40x90 gives 34.
            int iconWidth = Math.Min(collapsedBounds.Width, collapsedBounds.Height) - buffer * 2;
            Rectangle buttonBounds = new(collapsedBounds.X + (collapsedBounds.Width - iconWidth) / 2,
                collapsedBounds.Y + buffer, iconWidth, iconWidth);
            Rectangle buttonIconBounds = DrawingUtils.InflateRectangle(buttonBounds, -10);
            DrawingUtils.DrawRoundRectangle(g, new Pen(RibbonBar.Style.GroupBorderColor, 1f), collapsedBounds, 2);

            if (icon != null)
            {
                DrawGroupIcon(g, Rectangle.Round(buttonIconBounds), dpi);
            }

            // The text fills the space between the icon square and the 10-high arrow strip at the
            // bottom.
            RectangleF textRectangle = new(collapsedBounds.X, buttonBounds.Bottom + 2,
                collapsedBounds.Width, collapsedBounds.Height - buttonBounds.Height - arrowHeight);
            using StringFormat stringFormat = new()
            {
                LineAlignment = StringAlignment.Near,
                Alignment = StringAlignment.Center
            };
            g.DrawString(Text, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor), textRectangle, stringFormat);

            CommonShapes.DrawDownArrow(g, RibbonBar.Style.ItemForeColor, new Rectangle(collapsedBounds.X, collapsedBounds.Bottom - 10, collapsedBounds.Width, arrowHeight));
        }
    }

    private void DrawGroupIcon(Graphics graphics, Rectangle bounds, int dpi)
    {
        bool isDarkMode = ApplicationRenderer.BasicStyle.IsDarkMode;

        if (RibbonBar.ShowSimpleIcons)
        {
            // Only the palette path greys the icon when the group is disabled.
            icon.DrawWithCommandPalette(graphics, bounds, dpi, isDarkMode, !Enabled);
        }
        else
        {
            icon.Draw(graphics, bounds, dpi,
                imageScaleAdjust: isDarkMode);
        }
    }

    public void DrawFull(PaintEventArgs e, PaintContext context)
    {
        // Layout is recalculated only after items change.
        if (invalidated)
        {
            CalculateLayout(e.Graphics, context);
        }

        Graphics g = e.Graphics;

        // Title-bar groups draw no background, header or dialog button.
        if (Owner.Type != RibbonTabType.TitleBar)
        {
            DrawGroupBackground(g, fullBounds);
        }

        foreach (var item in items)
        {
            if (item.Visible)
            {
                // Must match the layout passes, which hide these items the same way.
                if (!RibbonBar.ShowPermanentlyNotAvailableFeatures && item.PermanentlyNotAvailable)
                {
                    continue;
                }
                if (!item.IsTemporarilyHidden)
                {
                    item.Draw(e, context);
                }
            }
        }

        if (Owner.Type != RibbonTabType.TitleBar)
        {
            if (RibbonBar.RibbonType != RibbonType.Compacted)
            {
                RibbonBar.Renderer.DrawGroupHeader(g, headerBounds, Text);
            }

            if (showDialogButton)
            {
                if (dialogButtonHover)
                {
                    RibbonBar.Renderer.DrawDialogSymbol(g, RibbonBar.Style.HoverSymbolColor, dialogButtonBounds);
                }
                else
                {
                    RibbonBar.Renderer.DrawDialogSymbol(g, RibbonBar.Style.GroupForeColor, dialogButtonBounds);
                }
            }
        }
    }

    private void DrawGroupBackground(Graphics g, Rectangle fullBounds)
    {
        if (RibbonBar.Body.HoverGroup == this)
        {
            RibbonBar.Renderer.DrawHoverGroupBackground(g, fullBounds);
        }
        else
        {
            RibbonBar.Renderer.DrawGroupBackground(g, fullBounds);
        }
    }

    /// <summary>
    /// This function determines the location of the items within the group
    /// </summary>
    /// <param name="g">Graphics object that we will base our calculations off of</param>
    public void CalculateLayout(Graphics g, PaintContext context)
    {
        // Button display types are set before layout because they determine item sizes. This reads
        // the stored style field, not the Style property, so IsOpenAsDropDown does not force
        // OneButton here.
        if (context.IsFloatingGroup)
        {
            UpdateButtonDisplayStyles(RibbonGroupDisplayStyle.Full);
        }
        else if (RibbonBar.RibbonType == RibbonType.Compacted)
        {
            UpdateButtonDisplayStyles(RibbonGroupDisplayStyle.SmallIcons);
        }
        else
        {
            UpdateButtonDisplayStyles(style);
        }

        // && binds tighter than ||, so this reads (compacted and not floating) or TopBottom or too
        // short. Left-right layout is used only when the group is at least two small icons tall.
        if (RibbonBar.RibbonType == RibbonType.Compacted && !context.IsFloatingGroup || layout == RibbonGroupLayout.TopBottom || Height < RibbonBar.ScaledSmallIconSize.Height * 2)
        {
            //This is top-bottom layout
            CalculateTopBottomLayout(g, context);
        }
        else
        {
            //This is left-right layout
            CalculateLeftRightLayout(g, context);
        }

        if (IsHeaderDisplayed)
        {
            //Now determine placement of the header and the dialog button
            headerBounds = new Rectangle(fullBounds.X + 1, fullBounds.Bottom - HeaderHeight, fullBounds.Width - 2, HeaderHeight);
            if (showDialogButton)
            {
                if (IsHeaderDisplayed)
                {
                    // A square of HeaderHeight - 2 at the right end of the header, inset 1.
                    // Example: HeaderHeight 20 gives an 18x18 button starting 21 left of the
                    // header's right edge.
                    dialogButtonBounds = new Rectangle(headerBounds.Right - HeaderHeight - (1), headerBounds.Y + 1,
                        HeaderHeight - (2), HeaderHeight - (2));
                }
                else
                {
                    dialogButtonBounds = Rectangle.Empty;
                }

                // Shortens the header so its text does not run under the dialog button.
                headerBounds.Width -= dialogButtonBounds.Width;
            }
            else
            {
                dialogButtonBounds = Rectangle.Empty;
            }
        }
        else
        {
            if (showDialogButton)
            {
                // With no header, the dialog button sits at the bottom right, inset by Padding.
                // The group widens by the button plus 2.
                int dialogSize = RibbonBar.ScaledSmallIconSize.Height - 2;
                dialogButtonBounds = new Rectangle(Bounds.Right - Padding, Bounds.Bottom - dialogSize - Padding, dialogSize, dialogSize);
                Rectangle tempRect = fullBounds;
                tempRect.Width += dialogButtonBounds.Width + 2;
                fullBounds = tempRect;
            }
        }

        // Collapsed width is a fixed 40 scaled for DPI. It is taken after any widening for the
        // dialog button and shares the origin and height of the full bounds.
        collapsedBounds = new Rectangle(fullBounds.X, fullBounds.Y, ApplicationRenderer.ScaleD(40, RibbonBar.DeviceDpi), fullBounds.Height);

        // A group with no visible items, including an empty group, gets empty bounds and takes no
        // space. Items hidden only for permanent unavailability still count as visible here.
        if (!items.Any(x => x.Visible))
        {
            // None of the items are visible, so make this disappear
            collapsedBounds = Rectangle.Empty;
            fullBounds = Rectangle.Empty;
        }
    }

    //Calculate the location where all the items will be in the group
    private void CalculateLeftRightLayout(Graphics g, PaintContext context)
    {
        int rowTop = fullBounds.Y + Padding;
        int currentX = fullBounds.X + Padding;
        int maxHeight = 0;
        int maxRight = 0;
        int currentY = rowTop;
        int lineCount = 1;
        int itemsOnLine = 0;

        //Calculate each item's size and first approximation of the layout
        foreach (var item in items)
        {
            if (item.Visible)
            {
                if (!RibbonBar.ShowPermanentlyNotAvailableFeatures && item.PermanentlyNotAvailable)
                {
                    item.IsTemporarilyHidden = true;
                    continue;
                }

                item.IsTemporarilyHidden = false;
                if (item is RibbonSeparator)
                {
                    // A separator with nothing before it on the line is hidden. Because a
                    // separator resets the count, a second separator in a row is hidden too.
                    if (itemsOnLine == 0)
                    {
                        item.IsTemporarilyHidden = true;
                        continue;
                    }
                    else
                    {
                        item.IsTemporarilyHidden = false;
                        itemsOnLine = 0;
                    }
                }
                else
                {
                    itemsOnLine++;
                }

                item.Location = new Point(currentX, currentY);
                item.CalculateLayout(g, context);
                currentX += item.Bounds.Width + HorizontalItemOffset;
                maxHeight = Math.Max(item.Bounds.Height, maxHeight);

                if (item.WrapAfter)
                {
                    currentY += maxHeight + VerticalItemOffset;
                    lineCount++;
                    maxRight = Math.Max(currentX, maxRight);
                    currentX = fullBounds.X + Padding;
                    maxHeight = 0;
                }
            }
            else
            {
                item.IsTemporarilyHidden = true;
            }
        }
        maxRight = Math.Max(currentX, maxRight);

        //Determine the padding
        int padding = (Height - HeaderHeight - (currentY + maxHeight)) / (lineCount + 1);
        int currentOffset = padding;
        foreach (var item in items)
        {
            // Each item takes the offset of its row, and the offset grows after every WrapAfter
            // item.
            item.Offset(0, currentOffset);
            if (item.WrapAfter)
            {
                currentOffset += padding;
            }
        }
        fullBounds.Width = Math.Max(maxRight - fullBounds.X, 1);
    }

    //Arrange the items from top to bottom, with wrapping
    private void CalculateTopBottomLayout(Graphics g, PaintContext context)
    {
        int top = fullBounds.Y + Padding;

        int currentX = fullBounds.X + Padding;
        int currentColumnWidth = 0;
        int currentY = top;
        int itemsInColumn = 0;

        //Calculate each item's size and first approximation of the layout
        foreach (var item in items)
        {
            if (item.Visible)
            {
                if (!RibbonBar.ShowPermanentlyNotAvailableFeatures && item.PermanentlyNotAvailable)
                {
                    item.IsTemporarilyHidden = true;
                    continue;
                }
                item.IsTemporarilyHidden = false;
                if (item is RibbonSeparator)
                {
                    // Only include the separator if there is a preceding item that is visible
                    // so the separator doesn't trail off the bottom of the group by itself.
                    if (itemsInColumn > 0)
                    {
                        // A separator closes the current column and starts the next one. A width
                        // of 1 is only a floor until the next item sets the real width.
                        currentX += currentColumnWidth + HorizontalItemOffset;
                        currentY = top;
                        currentColumnWidth = 1;
                        itemsInColumn = 0;
                        item.IsTemporarilyHidden = false;
                    }
                    else
                    {
                        item.IsTemporarilyHidden = true;
                        continue;
                    }
                }
                else
                {
                    itemsInColumn++;
                }

                // Special resizing of gallery images in the compacted ribbon
                if (RibbonBar.RibbonType == RibbonType.Compacted && !context.IsFloatingGroup)
                {
                    RibbonGallery gallery = item as RibbonGallery;
                    if (gallery != null)
                    {
                        gallery.ItemOffset = new Size(1, 1);
                        gallery.Padding = 1;
                        gallery.ItemWidth = RibbonBar.ScaledSmallIconSize.Width * 2;
                    }
                }
                else if (RibbonBar.RibbonType == RibbonType.Default)
                {
                    RibbonGallery gallery = item as RibbonGallery;
                    if (gallery != null)
                    {
                        gallery.ItemOffset = new Size(1, 1);
                        gallery.Padding = 1;
                        gallery.ItemWidth = 60;
                    }
                }

                item.Location = new Point(currentX, currentY);
                // Initial layout of the item
                item.CalculateLayout(g, context);

                // The compacted ribbon keeps every item in a single row. The first layout only
                // measures the item; it is then centred vertically in the full height
                // (HeaderHeight is 0 here) and laid out again at that position.
                if (RibbonBar.RibbonType == RibbonType.Compacted && !context.IsFloatingGroup)
                {
                    // We just want first layout so that we can get bounds
                    // Center the item vertically
                    currentY = fullBounds.Y + (fullBounds.Height - item.Bounds.Height) / 2;
                    item.Bounds = new Rectangle(currentX, currentY, item.Bounds.Width, item.Bounds.Height);
                    // now we can do the actual layout of the item within the selected bounds
                    item.CalculateLayout(g, context);
                    currentX += item.Bounds.Width + HorizontalItemOffset;
                    currentY = top;
                }
                else if (item is RibbonSeparator)
                {
                    // The separator is treated as a column of its own, so the next item starts at
                    // the top to its right.
                    currentX += item.Bounds.Width + HorizontalItemOffset;
                    currentY = top;
                }
                else
                {
                    currentY += item.Bounds.Height + VerticalItemOffset;

                    //If the item is too far down, then move over one
                    if (currentY > fullBounds.Bottom - HeaderHeight)
                    {
                        currentX += currentColumnWidth + HorizontalItemOffset;
                        currentY = top;
                        item.Bounds = new Rectangle(currentX, currentY, item.Bounds.Width, item.Bounds.Height);
                        item.CalculateLayout(g, context);
                        currentY += item.Bounds.Height + VerticalItemOffset;
                        currentColumnWidth = item.Bounds.Width;
                    }

                    currentColumnWidth = Math.Max(item.Bounds.Width, currentColumnWidth);
                }
            }
            else
            {
                item.IsTemporarilyHidden = true;
            }
        }
        // Right padding is added once, after the last column.
        currentX += currentColumnWidth + Padding;
        fullBounds.Width = Math.Max(currentX - fullBounds.X, 1);
    }

    /// <summary>
    /// This function retrieves the item at the specified location it exists, otherwise null
    /// </summary>
    /// <param name="point">The screen point to check</param>
    /// <returns>The item at the specified location</returns>
    public RibbonItem GetItemAt(Point point)
    {
        // The first enabled match in list order wins. The point must be in the same coordinates as
        // the item bounds.
        foreach (var item in items)
        {
            if (!item.Visible || item.IsTemporarilyHidden)
            {
                continue;
            }
            if (item.Bounds.Contains(point) && item.Enabled)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// This function handles mouse down events
    /// </summary>
    /// <param name="e">Determines where and which button the mouse was pressed at</param>
    public virtual void MouseDown(MouseEventArgs e, bool fromFloatingGroup = false)
    {
        isMouseDown = true;

        // A collapsed group on the ribbon opens its drop-down instead, so its dialog button is not
        // hit-tested.
        if (!IsCollapsed || fromFloatingGroup)
        {
            dialogButtonClicked = dialogButtonBounds.Contains(e.Location);
        }
        Activate(fromFloatingGroup);
    }

    private void Activate(bool fromFloatingGroup)
    {
        if (IsCollapsed && !fromFloatingGroup)
        {
            // A new floating group is created on each activation and shown below the group's
            // bottom-left corner.
            FloatingRibbonGroup floatingGroup = new(this);
            RibbonBar.ShowGroupDropDown(floatingGroup, new Point(Bounds.Left, Bounds.Bottom));
        }
    }

    /// <summary>
    /// This function handles mouse move events
    /// </summary>
    /// <param name="e">Determines where the mouse is</param>
    public virtual void MouseMove(MouseEventArgs e, bool fromFloatingGroup = false)
    {
        bool oldDialogButtonHover = dialogButtonHover;
        dialogButtonHover = dialogButtonBounds.Contains(e.Location);
        if (dialogButtonHover != oldDialogButtonHover)
        {
            // Repaints only when the hover state changes, not on every move.
            RibbonBar.Invalidate();
        }
    }

    public virtual void MouseUp(MouseEventArgs e, bool fromFloatingGroup = false)
    {
        // The event is raised on release only if the press started on the dialog button.
        if (dialogButtonClicked)
        {
            OnDialogOpening(new EventArgs());
            dialogButtonClicked = false;
        }
        isMouseDown = false;
    }

    public void UpdateButtonDisplayStyles(RibbonGroupDisplayStyle style)
    {
        for (int index = 0; index < items.Count; ++index)
        {
            // Buttons without AutoDisplayType keep their current display type.
            if (items[index] is not RibbonButton button || !button.AutoDisplayType)
            {
                continue;
            }
            bool preferLarge = !IsInGroupOfThreeButtons(items, index);
            // Compares the enum values numerically and keeps the larger of the button's default
            // type and the style-derived type. Changing the member order of ButtonDisplayType
            // changes which one wins.
            ButtonDisplayType buttonDisplayType = (ButtonDisplayType)Math.Max((int)button.DefaultDisplayType,
                (int)ConvertToButtonDisplayStyle(style, preferLarge));
            // In this style a button whose default is SmallIconWithLabel loses its label, whatever
            // the Max above chose.
            if (style == RibbonGroupDisplayStyle.LargeButtonAndIcons &&
                button.DefaultDisplayType == ButtonDisplayType.SmallIconWithLabel)
            {
                buttonDisplayType = ButtonDisplayType.SmallIcon;
            }
            button.CurrentDisplayType = buttonDisplayType;
        }
    }

    /// <summary>
    /// Returns true when the button at index should be drawn small, judged from the unbroken run of
    /// default-large buttons around it. Each scan stops at the first non-button or at a large
    /// button beyond a small one. Example with five consecutive LargeIcon buttons: indexes 0 and 1
    /// return false, and indexes 2, 3 and 4 return true, so the first two stay large and the last
    /// three become small.
    /// </summary>
    private bool IsInGroupOfThreeButtons(List<RibbonItem> items, int index)
    {
        int countLargeIconsAfter = 0;
        int countUnbrokenGroupOfLargeIcons = 0;
        bool lastWasSmall = false;
        for (int numItem = index + 1; numItem < items.Count; ++numItem)
        {
            if (items[numItem] is not RibbonButton button)
            {
                break;
            }
            if (button.DefaultDisplayType == ButtonDisplayType.LargeIcon)
            {
                if (lastWasSmall)
                {
                    break;
                }
                countLargeIconsAfter++;
            }
            else if (button.DefaultDisplayType == ButtonDisplayType.SmallIcon ||
                     button.DefaultDisplayType == ButtonDisplayType.SmallIconWithLabel)
            {
                countUnbrokenGroupOfLargeIcons++;
                lastWasSmall = true;
            }
        }
        int countLargeIconsBefore = 0;
        int countSmallIconsBefore = 0;
        lastWasSmall = false;
        for (int numItem = index - 1; numItem >= 0; --numItem)
        {
            if (items[numItem] is not RibbonButton ribbonButton)
            {
                break;
            }
            if (ribbonButton.DefaultDisplayType == ButtonDisplayType.LargeIcon)
            {
                if (lastWasSmall)
                {
                    break;
                }
                countLargeIconsBefore++;
            }
            else if (ribbonButton.DefaultDisplayType == ButtonDisplayType.SmallIcon ||
                     ribbonButton.DefaultDisplayType == ButtonDisplayType.SmallIconWithLabel)
            {
                countSmallIconsBefore++;
                lastWasSmall = true;
            }
        }

        // Position within the trailing run of large buttons, counted in threes from the end: 0, 1
        // or 2 large buttons follow, modulo 3.
        int groupPosition = countLargeIconsAfter % 3;
        int numSmallButtonAfter = countSmallIconsBefore % 3;

        if (groupPosition == 2)
        {
            // Third item in group of 3 large items
            return true;
        }
        if (groupPosition == 1 && countLargeIconsBefore >= 1)
        {
            // Second item in group of large items and there was another item before
            return true;
        }
        if (groupPosition == 0 && countLargeIconsBefore >= 2)
        {
            // First item in group of large items and there were 2 other buttons before
            return true;
        }
        if (groupPosition == 0 && numSmallButtonAfter >= 1)
        {
            // First item in group of large items and there were a small item before
            return true;
        }
        if (groupPosition == 1 && numSmallButtonAfter == 1)
        {
            // 2nd large and we are after 1 small items
            return true;
        }
        return false;
    }

    private ButtonDisplayType ConvertToButtonDisplayStyle(RibbonGroupDisplayStyle style, bool preferLarge)
    {
        switch (style)
        {
            case RibbonGroupDisplayStyle.Full: return ButtonDisplayType.LargeIcon;
            case RibbonGroupDisplayStyle.LargeAndSmallButtons: return preferLarge ? ButtonDisplayType.LargeIcon : ButtonDisplayType.SmallIconWithLabel;
            case RibbonGroupDisplayStyle.LargeButtonAndIcons: return preferLarge ? ButtonDisplayType.LargeIcon : ButtonDisplayType.SmallIcon;
            case RibbonGroupDisplayStyle.OneButton: return ButtonDisplayType.LargeMenuItem;
            case RibbonGroupDisplayStyle.SmallButtons: return ButtonDisplayType.SmallIconWithLabel;
            case RibbonGroupDisplayStyle.SmallIcons: return ButtonDisplayType.SmallIcon;
        }
        // Any style not listed falls back to large icons.
        return ButtonDisplayType.LargeIcon;
    }

    string IShortcutKeysTarget.Name => Text;
    /// <summary>
    /// Group bounds shifted down by the body's top for the shortcut overlay.
    /// </summary>
    Rectangle IShortcutKeysTarget.Bounds => DrawingUtils.OffsetRectangle(Bounds, 0, RibbonBar.Body.Top);

    void IShortcutKeysTarget.Use()
    {
        // Opens the drop-down only when collapsed; otherwise it has no effect.
        Activate(false);
    }

    IList<IShortcutKeysTarget> IShortcutKeysTarget.GetShortcutKeyItems()
    {
        // I am the parent of multiple items but the other items are not the proper ones.
        // I return a list of spoofed items instead
        List<IShortcutKeysTarget> result = new();
        foreach (RibbonItem it in Items)
        {
            if (it != null)
            {
                // A split button yields two targets so that each half can take its own shortcut.
                // Null entries are skipped.
                if (it is RibbonSplitButton)
                {
                    // Split buttons can spark shortcut keys on both sides
                    result.Add(new RibbonCommandButtonPartWrapper(it as RibbonSplitButton));
                    result.Add(new RibbonDropDownButtonPartWrapper(it as RibbonSplitButton));
                }
                else
                {
                    result.Add(it);
                }
            }
        }
        return result;
    }

    bool IShortcutKeysTarget.CanBeActivated => true;

    #endregion

    /// <summary>
    /// Raise the DialogOpening event as if the dialog button was pressed
    /// </summary>
    public void ShowDialog()
    {
        // Raised whether or not the dialog button is shown.
        OnDialogOpening(EventArgs.Empty);
    }


    /// <summary>
    /// Remove all items inside this group
    /// </summary>
    public void Clear()
    {
        // Iterates over a copy because RemoveItem changes the list.
        foreach (var ribbonItem in new List<RibbonItem>(items))
        {
            RemoveItem(ribbonItem);
        }
    }



}


public class RibbonGroupEventArgs(RibbonGroup group) : EventArgs
{
    /// <summary>
    /// This is the group that this event is relating to
    /// </summary>
    public RibbonGroup Group
    {
        get; private set;
    } = group;
}
