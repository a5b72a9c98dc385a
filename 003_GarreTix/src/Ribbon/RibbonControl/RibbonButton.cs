/*
 * Ribbon button item that lays itself out and paints according to a display type, from a large
 * icon over a centered label down to small icons and menu rows. CalculateLayout picks the icon
 * size and the item Size for the current type, and caches measured label widths per font until the
 * label changes. Draw then derives the icon and label rectangles from Bounds and paints checked,
 * pressed or hover backgrounds beneath them. CurrentDisplayType is set internally by layout code
 * but takes effect only while AutoDisplayType is true. Clicks can toggle IsChecked before the
 * click handlers run and before the ribbon is notified.
 */
using ElleRen.Svg;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonButton : RibbonImageItem
{
    private bool autoDisplayType = true;
    /// <summary>
    /// Cached LargeIcon width, valid while widthCalculatedForFont is still the style's item font;
    /// OnLabelChanged clears it.
    /// </summary>
    private Nullable<int> calculatedWidth;
    /// <summary>
    /// Cached label width shared by the SmallIconWithLabel layout and every menu-item layout,
    /// guarded by smallWidthCalculatedForFont.
    /// </summary>
    private Nullable<int> calculatedSmallWidth;
    private Font widthCalculatedForFont;
    private Font smallWidthCalculatedForFont;

    private ButtonDisplayType defaultDisplayType = ButtonDisplayType.LargeIcon;
    private ButtonDisplayType currentDisplayType = ButtonDisplayType.LargeIcon;
    /// <summary>
    /// Set only by the LargeIcon layout: true when the label contains a space and is sized as two
    /// lines.
    /// </summary>
    private bool hasMultiLineLabel;
    public bool HasMultiLineLabel { get { return hasMultiLineLabel; } }

    public bool AutoDisplayType 
    {
        get { return autoDisplayType; }
        set  { autoDisplayType = value; }
    }

    public ButtonDisplayType DefaultDisplayType 
    {
        get { return defaultDisplayType; }
        set { defaultDisplayType = value; } 
    }

    public ButtonDisplayType CurrentDisplayType
    {
        // With AutoDisplayType off, the internally assigned value is ignored and
        // DefaultDisplayType is returned instead.
        get { return autoDisplayType ? currentDisplayType : defaultDisplayType; }
        internal set { currentDisplayType = value; }
    }

    protected bool isChecked = false;
    /// <summary>
    /// If this item is a checked button (only applicable for certain button styles)
    /// </summary>
    public bool IsChecked
    {
        get { return isChecked; }
        set 
        { 
            isChecked = value;
            Invalidate(false);// need it so that item will get redrawn when for example its IsChecked property is set by a handler of some ribbon button
        }
    }

    private bool checkOnClick = false;
    /// <summary>
    /// If this item should automatically change its IsChecked property after each click
    /// </summary>
    public bool CheckOnClick
    {
        get { return checkOnClick; }
        set { checkOnClick = value; }
    }

    /// <summary>
    /// Do not use this ctor for instantiating standalone, needed for serialization
    /// </summary>
    protected RibbonButton()
    {
    }

    public RibbonButton(string localizationName)
        : this(localizationName, localizationName)
    {
    }

    public RibbonButton(string name, string localizationName)
        : base(name, localizationName)
    {
        // Placeholder size until CalculateLayout sets the real one.
        Size = new Size(70, 60);
    }

    public RibbonButton(string localizationName, AnyImage image, AnyImage simpleImage) : this(localizationName)
    {
        this.Image = image;
        this.SimpleImage = simpleImage;
    }

    /// <summary>
    /// Copies checked state, CheckOnClick and both display types. AutoDisplayType and the cached
    /// widths are not copied, so the copy starts with automatic display on and remeasures its
    /// label.
    /// </summary>
    public RibbonButton(RibbonButton ribbonButton)
        : base(ribbonButton)
    {
        isChecked = ribbonButton.isChecked;
        checkOnClick = ribbonButton.checkOnClick;
        currentDisplayType = ribbonButton.currentDisplayType;
        defaultDisplayType = ribbonButton.defaultDisplayType;
    }

    public override void Draw(PaintEventArgs e, PaintContext context)
    {
        // Without a ribbon there is no renderer or style to draw with.
        if (this.RibbonBar == null)
            return;

        Graphics graphics = e.Graphics;
        Rectangle drawingBounds = Bounds;
        int dpi = context.DeviceDpi;
        StringFormat labelStringFormat;
        // Background shapes use a rectangle one pixel smaller in each direction so their right and
        // bottom edges stay inside Bounds.
        Rectangle buttonBounds = new(Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
        if(IsChecked)
        {
            RibbonBar.Renderer.DrawCheckedButton(graphics, buttonBounds);
        }

        // The pressed look appears only while the mouse is down and still over the item, and the
        // icon and label then shift by one pixel. A mouse held down with the pointer elsewhere, or
        // a plain hover, gets the hover look instead.
        if(IsMouseDown && context.HoverItem == this)
        {
            RibbonBar.Renderer.DrawPressedButton(graphics, buttonBounds);
            drawingBounds.Offset(1, 1);
        }
        else if(context.HoverItem == this || IsMouseDown)
        {
            RibbonBar.Renderer.DrawHoverButton(graphics, buttonBounds);
        }
        RectangleF imageBounds = RectangleF.Empty;
        if(CurrentDisplayType == ButtonDisplayType.LargeIcon)
        {
            // Icon centered horizontally at the top; e.g. a width of 70 and an icon of 32 give an
            // offset of (70-32)/2 = 19.
            imageBounds = new RectangleF(drawingBounds.X + (drawingBounds.Width - ImageSize.Width)/2, drawingBounds.Y, ImageSize.Width, ImageSize.Height);
        }
        else if(CurrentDisplayType == ButtonDisplayType.SmallIcon || CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel || 
                CurrentDisplayType == ButtonDisplayType.MenuItem || CurrentDisplayType == ButtonDisplayType.LargeMenuItem || CurrentDisplayType == ButtonDisplayType.ThumbnailMenuItem)
        {
            // With no image and no reserved width, a zero-size rectangle at the left makes the
            // label start 2 px (or 12 px) from the edge.
            if(Image == null && ImageSize.Width == 0)
            {
                imageBounds = new RectangleF(drawingBounds.X, drawingBounds.Y, 0, 0);
            }
            else
            {
                // SmallIcon centers the icon in the whole button. The other types center it in a
                // square of the item's height at its left, so a height of 20 and an icon of 16 put
                // it 2 px in from the left and top.
                imageBounds = CurrentDisplayType == ButtonDisplayType.SmallIcon ? 
                    new RectangleF(buttonBounds.X + (buttonBounds.Width - ImageSize.Width)/2f, buttonBounds.Y + (buttonBounds.Height - ImageSize.Height)/2f, ImageSize.Width, ImageSize.Height) : 
                    new RectangleF(drawingBounds.X + (drawingBounds.Height - ImageSize.Width)/2, drawingBounds.Y + (drawingBounds.Height - ImageSize.Height)/2, ImageSize.Width, ImageSize.Height);
            }
        }

        // When DrawCommandIcon returns false for a checked MenuItem, a check mark is drawn in the
        // icon area instead.
        if(DrawCommandIcon(graphics, Rectangle.Round(imageBounds)) == false && CurrentDisplayType == ButtonDisplayType.MenuItem && isChecked)
        {
            Color foreColor = context.IsDropDown ? RibbonBar.Style.DropDownItemForeColor : RibbonBar.Style.ItemForeColor;
            DrawingUtils.DrawCheck(graphics, Rectangle.Round(imageBounds), 2, foreColor);
        }

        RectangleF labelBounds = RectangleF.Empty;
        labelStringFormat = null;
        if(CurrentDisplayType == ButtonDisplayType.LargeIcon)
        {
            labelBounds = new RectangleF(drawingBounds.X, imageBounds.Bottom, drawingBounds.Width, drawingBounds.Height - imageBounds.Height);
            labelStringFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
        }
        else if(CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel || CurrentDisplayType == ButtonDisplayType.MenuItem)
        {
            // Label starts 2 px right of the icon and runs to the right edge, left-aligned.
            float labelLeft = imageBounds.Right + 2;
            labelBounds = new RectangleF(labelLeft, drawingBounds.Y, drawingBounds.Right - labelLeft, drawingBounds.Height);
            labelStringFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near };
        }
        else if(CurrentDisplayType == ButtonDisplayType.LargeMenuItem || CurrentDisplayType == ButtonDisplayType.ThumbnailMenuItem)
        {
            // Larger menu rows leave a 12 px gap between icon and label.
            float labelLeft = imageBounds.Right + 12f;
            labelBounds = new RectangleF(labelLeft, drawingBounds.Y, drawingBounds.Right - labelLeft, drawingBounds.Height);
            labelStringFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near };
        }

        // SmallIcon draws no label.
        if(CurrentDisplayType == ButtonDisplayType.LargeIcon || CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel || 
            CurrentDisplayType == ButtonDisplayType.MenuItem || CurrentDisplayType == ButtonDisplayType.LargeMenuItem || CurrentDisplayType == ButtonDisplayType.ThumbnailMenuItem)
        {
            // A disabled item's label is greyed, as its icon is.
            Color foreColor = !Enabled ? RibbonBar.Style.DisabledItemForeColor : context.IsDropDown ? RibbonBar.Style.DropDownItemForeColor : RibbonBar.Style.ItemForeColor;
            graphics.DrawString(Label, RibbonBar.Style.ItemFont, new SolidBrush(foreColor), labelBounds, labelStringFormat);
        }

        if(PermanentlyNotAvailable)
        {
            // Drawn last so the not-available marking covers the icon and label.
            RibbonBar.Renderer.DrawPermanentlyNotAvailable(graphics, drawingBounds);
        }
    }

    public override void CalculateLayout(Graphics g, PaintContext context)
    {
        // Each case below picks ImageSize and then sets Size from it and the measured label; a
        // display type without a case leaves both unchanged here.
        base.CalculateLayout(g, context);
        switch(CurrentDisplayType)
        {
            case ButtonDisplayType.LargeIcon:
                ImageSize = RibbonBar.ScaledLargeIconSize;
                // Remeasure when the label changed (cache cleared) or when the style's item font
                // is not the one the cache was computed for.
                if(calculatedWidth == null || widthCalculatedForFont != RibbonBar.Style.ItemFont)
                {
                    float labelWidth = g.MeasureString(Label, RibbonBar.Style.ItemFont).Width;
                    int calculatedWidth;
                    if(Label.Contains(" "))
                    {
                        // A label with a space is sized for its narrowest two-line split, never
                        // narrower than the icon, plus 4 px; e.g. a 50 px best split with a 32 px
                        // icon gives 54.
                        calculatedWidth = (int)Math.Max(GetTwoLineTextWidth(g, Label, RibbonBar.Style.ItemFont), ImageSize.Width) + 4;
                        hasMultiLineLabel = true;
                    }
                    else
                    {
                        calculatedWidth = (int)Math.Max(labelWidth, ImageSize.Width) + 4;
                        hasMultiLineLabel = false;
                    }
                    this.calculatedWidth = calculatedWidth;
                    widthCalculatedForFont = RibbonBar.Style.ItemFont;
                }
                // Height fills the group's body: the group height minus the header and the padding
                // at top and bottom. The fallback width of 1 applies only if no width was cached.
                Size = new Size(this.calculatedWidth.GetValueOrDefault(1), ParentGroup.Height - ParentGroup.HeaderHeight - ParentGroup.Padding * 2);
                break;

            case ButtonDisplayType.SmallIconWithLabel:
                if(Image == null)
                {
                    // Without an image the icon takes no width but keeps its height, so the row is
                    // as tall as rows that have icons.
                    ImageSize = new Size(0, RibbonBar.ScaledSmallIconSize.Height);
                }
                else
                {
                    ImageSize = RibbonBar.ScaledSmallIconSize;
                }
                if(calculatedSmallWidth == null || smallWidthCalculatedForFont != RibbonBar.Style.ItemFont)
                {
                    int labelWidth = (int)Math.Ceiling(g.MeasureString(Label, RibbonBar.Style.ItemFont).Width);
                    calculatedSmallWidth = labelWidth;
                    smallWidthCalculatedForFont = RibbonBar.Style.ItemFont;
                }
                // E.g. a 16x16 icon and a 40 px label give 16 + 8 + 40 = 64 by 20.
                Size = new Size(ImageSize.Width + 8 + this.calculatedSmallWidth.GetValueOrDefault(1), ImageSize.Height + 4);
                break;

            case ButtonDisplayType.SmallIcon:
                ImageSize = RibbonBar.ScaledSmallIconSize;
                // Compacted ribbons pad icon-only buttons by 8 scaled pixels, except in floating
                // groups and drop-downs, which use 6. At a scale of 1, a 16 px icon gives a 24 or
                // 22 px square.
                int padding = RibbonBar.RibbonType == RibbonType.Compacted && !context.IsFloatingGroup && !context.IsDropDown ? 8.Scale(RibbonBar) : 6.Scale(RibbonBar);
                Size = new Size(ImageSize.Width + padding, ImageSize.Height + padding);
                break;

            case ButtonDisplayType.MenuItem:
                ImageSize = RibbonBar.ScaledSmallIconSize;
                if(calculatedSmallWidth == null || smallWidthCalculatedForFont != RibbonBar.Style.ItemFont)
                {
                    int labelWidth = (int)g.MeasureString(Label, RibbonBar.Style.ItemFont).Width;
                    calculatedSmallWidth = labelWidth;
                    smallWidthCalculatedForFont = RibbonBar.Style.ItemFont;
                }
                // Menu rows add 10, 15 or 20 px beside the label width as the icon grows from
                // small to large to thumbnail, plus 4 px of height.
                Size = new Size(ImageSize.Width + 10 + calculatedSmallWidth.GetValueOrDefault(1), ImageSize.Height + 4);
                break;

            case ButtonDisplayType.LargeMenuItem:
                ImageSize = RibbonBar.ScaledLargeIconSize;
                if(calculatedSmallWidth == null || smallWidthCalculatedForFont != RibbonBar.Style.ItemFont)
                {
                    int labelWidth = (int)g.MeasureString(Label, RibbonBar.Style.ItemFont).Width;
                    calculatedSmallWidth = labelWidth;
                    smallWidthCalculatedForFont = RibbonBar.Style.ItemFont;
                }
                Size = new Size(ImageSize.Width + 15 + calculatedSmallWidth.GetValueOrDefault(1), ImageSize.Height + 4);
                break;

            case ButtonDisplayType.ThumbnailMenuItem:
                ImageSize = RibbonBar.ScaledThumbnailIconSize;
                if(calculatedSmallWidth == null || smallWidthCalculatedForFont != RibbonBar.Style.ItemFont)
                {
                    int labelWidth = (int)g.MeasureString(Label, RibbonBar.Style.ItemFont).Width;
                    calculatedSmallWidth = labelWidth;
                    smallWidthCalculatedForFont = RibbonBar.Style.ItemFont;
                }
                Size = new Size(ImageSize.Width + 20 + calculatedSmallWidth.GetValueOrDefault(1), ImageSize.Height + 4);
                break;
        }
    }

    /// <summary>
    /// Finds the smallest width that fits the text broken at one space into two lines. Each space,
    /// from the last to the first, is tried as the break; the wider of the two lines is that
    /// split's width, and the minimum over all splits is returned. E.g. for "Insert New Table" the
    /// splits "Insert New"/"Table" and "Insert"/"New Table" are compared. Text without a space
    /// returns 0.
    /// </summary>
    private float GetTwoLineTextWidth(Graphics g, string text, Font font)
    {
        float minimumWidth = float.MaxValue; //a very high value so that the first checked width would be lower than it
        int currentSpaceIndex = text.Length;
        while(currentSpaceIndex != -1 && (currentSpaceIndex = text.LastIndexOf(" ", currentSpaceIndex)) != -1) //look for spaces starting from the end of the string
        {
            float firstLineWidth = g.MeasureString(text.Substring(0, currentSpaceIndex), font).Width;
            float secondLineWidth = g.MeasureString(text.Substring(currentSpaceIndex + 1), font).Width;
            //add an additional space to second line width - if the label needs to be displayed 
            //as multiline - there will always be an additional trailing space on the first line
            secondLineWidth += GetSecondLineAdditionSpaceWidth();
            float checkWidth = Math.Max(firstLineWidth, secondLineWidth);
            minimumWidth = Math.Min(minimumWidth, checkWidth);

            // The next search starts before the space just used; a space at index 0 makes this -1
            // and ends the loop.
            currentSpaceIndex--;
        }
        return minimumWidth == float.MaxValue ? 0f : minimumWidth;
    }

    /// <summary>
    /// Extra width added to every second line; zero here, and derived buttons can override it.
    /// </summary>
    protected virtual float GetSecondLineAdditionSpaceWidth()
    {
        return 0f;
    }

    protected override void OnClick(EventArgs e)
    {
        // A disabled button neither toggles, nor raises its click handlers, nor notifies the
        // ribbon.
        if(Enabled == false)
            return;

        if(checkOnClick == true)
        {
            // Toggled before base.OnClick so the click handlers and the ribbon notification
            // already see the new state.
            IsChecked = !IsChecked;
        }
        base.OnClick(e);
        // The ribbon-wide notification comes after the item's own click handlers.
        RibbonBar?.OnRibbonButtonClicked(new RibbonButtonEventArgs(this));
    }

    public override RibbonItem Clone()
    {
        return new RibbonButton(this);
    }

    /// <summary>
    /// Sets the IsChecked property to true or false, but does not launch the CheckStateChanged event.
    /// </summary>
    /// <param name="value">Checked (true) or Unchecked (false)</param>
    public void SetCheckedWithoutEvents(bool value)
    {
       // Unlike the IsChecked setter this skips Invalidate, so the new state shows only at the
       // next repaint.
       isChecked = value;
    }

    protected override void OnLabelChanged()
    {
        base.OnLabelChanged();
        // Clears both width caches so the next CalculateLayout remeasures the new label.
        calculatedWidth = null;
        calculatedSmallWidth = null;
    }
}
