/*
 * Lays out, paints and handles clicks for a ribbon button whose icon and label placement depends
 * on its display type. CalculateLayout sets ImageSize and Size for the current display type, and
 * Draw then places the icon and label from those values, so layout has to run before painting.
 * Draw returns early when RibbonBar is null, but CalculateLayout reads RibbonBar without a check.
 * A click can toggle the checked state, repaints the button and reports the button to RibbonBar.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Ribbon.RibbonControl
{
    public class RibbonButton : RibbonImageItem
    {
        /// <summary>
        /// When true, CurrentDisplayType reports the type assigned through its internal setter;
        /// when false it always reports defaultDisplayType.
        /// </summary>
        private bool autoDisplayType = true;
        ButtonDisplayType defaultDisplayType = ButtonDisplayType.LargeIcon;
        ButtonDisplayType currentDisplayType = ButtonDisplayType.LargeIcon;
        /// <summary>
        /// Cached width for the LargeIcon layout; null until the first LargeIcon layout computes
        /// it.
        /// </summary>
        int? calculatedWidth = null;
        Font widthCalculatedForFont = null;
        /// <summary>
        /// Set only by the LargeIcon layout: true when the label contains a space and its width
        /// came from the two-line split.
        /// </summary>
        bool hasMultiLineLabel = false;
        public bool HasMultiLineLabel
        {
            get { return hasMultiLineLabel; }
        }
        
        public bool AutoDisplayType
        {
            get { return autoDisplayType; }
            set { autoDisplayType = value; }
        }

        public ButtonDisplayType DefaultDisplayType
        {
            get { return defaultDisplayType; }
            set { defaultDisplayType = value; }
        }

        public ButtonDisplayType CurrentDisplayType
        {
            get
            {
                if (autoDisplayType)
                    return currentDisplayType;
                else
                    return defaultDisplayType;
            }
            // The value is stored even while AutoDisplayType is false; it only shows up once
            // AutoDisplayType is true again.
            internal set
            {
                currentDisplayType = value;
            }
        }

        protected bool isChecked = false;
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                // Repaints the button so the checked background is shown or removed right away.
                Invalidate(false);
            }
        }

        bool checkOnClick = false;
        public bool CheckOnClick
        {
            get
            {
                return checkOnClick;
            }
            set
            {
                checkOnClick = value;
            }
        }

        /// <summary>
        /// Leaves Size at the base default instead of the 70x60 set by the named constructor.
        /// </summary>
        protected RibbonButton()
        {
        }

        public RibbonButton(String localizationName) :
            this(localizationName, localizationName)
        {
        }

        public RibbonButton(string name, string localizationName) :
            base(name, localizationName)
        {
            // Starting size only; CalculateLayout replaces it for each display type it handles.
            this.Size = new Size(70,60);
        }

        public RibbonButton(String localizationName, Image image) :
            this(localizationName)
        {
            this.Image = image;
        }

        /// <summary>
        /// autoDisplayType, calculatedWidth and hasMultiLineLabel are not copied and keep their
        /// defaults, so the copy measures its LargeIcon width again on its first layout.
        /// </summary>
        public RibbonButton(RibbonButton ribbonButton): base(ribbonButton)
        {
            isChecked = ribbonButton.isChecked;
            checkOnClick = ribbonButton.checkOnClick;
            currentDisplayType = ribbonButton.currentDisplayType;
            defaultDisplayType = ribbonButton.defaultDisplayType;
        }

        public override void Draw(PaintEventArgs e, PaintContext context)
        {
            if (RibbonBar == null)
                return;

            Graphics g = e.Graphics;

            Rectangle drawArea = this.Bounds; //rectangle for drawing icon and text
            // Backgrounds go in a rectangle one pixel narrower and shorter than Bounds, while icon
            // and label use the full drawArea.
            Rectangle bufMar = new Rectangle(this.Bounds.X, this.Bounds.Y, this.Bounds.Width - 1, this.Bounds.Height - 1);

            // The checked background is drawn first, so a pressed or hover background is painted
            // over it.
            if (this.IsChecked)
            {
                RibbonBar.Renderer.DrawCheckedButton(g, bufMar);
            }
            // Shows pressed only while the button is held and the pointer is still over it; the
            // one-pixel offset moves icon and label down and right. If it is held with the pointer
            // elsewhere, or only hovered, the hover background is drawn instead.
            if (IsMouseDown && context.HoverItem == this)
            {
                RibbonBar.Renderer.DrawPressedButton(g, bufMar);
                drawArea.Offset(1, 1);
            }
            else if (context.HoverItem == this || IsMouseDown)
            {
                RibbonBar.Renderer.DrawHoverButton(g, bufMar);
            }



            RectangleF iconRectangle = Rectangle.Empty; //rectangle for drawing icon

            if (CurrentDisplayType == ButtonDisplayType.LargeIcon)
            {
                // Centres the icon across the top, e.g. width 70 and icon 32 give X + 19.
                iconRectangle = new RectangleF(drawArea.X + (drawArea.Width - ImageSize.Width) / 2,
                        drawArea.Y, ImageSize.Width, ImageSize.Height);
            }
            else if (CurrentDisplayType == ButtonDisplayType.SmallIcon || CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel ||
                CurrentDisplayType == ButtonDisplayType.MenuItem || CurrentDisplayType == ButtonDisplayType.LargeMenuItem ||
                CurrentDisplayType == ButtonDisplayType.ThumbnailMenuItem)
            {
                // The icon is centred in a square slot of side drawArea.Height at the left edge,
                // e.g. height 20 and icon 16 give an offset of 2,2. A zero-width ImageSize gives
                // an empty rectangle at the corner, so the label starts 2 pixels from the left.
                if (Image == null)
                {
                    if (ImageSize.Width == 0)
                    {
                        iconRectangle = new RectangleF(drawArea.X, drawArea.Y, 0, 0);
                    }
                    else
                        iconRectangle = new RectangleF(drawArea.X + (drawArea.Height - ImageSize.Width) / 2,
                            drawArea.Y + (drawArea.Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);
                }
                else
                    iconRectangle = new RectangleF(drawArea.X + (drawArea.Height - ImageSize.Width) / 2,
                        drawArea.Y + (drawArea.Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);


            }


            if (Image != null)
            {
                g.DrawImage(Image, Rectangle.Round(iconRectangle));
            }
            else
            {
                // A MenuItem with no image shows a check mark in the icon slot when it is checked.
                if (CurrentDisplayType == ButtonDisplayType.MenuItem)
                {
                    if (isChecked)
                        Utils.DrawingUtils.DrawCheck(g, Rectangle.Round(iconRectangle), 2);
                }
            }



            //draw label

            RectangleF textRectangle = Rectangle.Empty;
            StringFormat stringFormat = null;
            if (CurrentDisplayType == ButtonDisplayType.LargeIcon)
            {
                // The label fills the height left under the icon and is centred both ways, so a
                // two-word label can wrap under the icon.
                textRectangle = new RectangleF(drawArea.X, iconRectangle.Bottom,
                    drawArea.Width, drawArea.Height - iconRectangle.Height);
                stringFormat = new StringFormat();
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Center;
            }
            else if (CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel ||
                    CurrentDisplayType == ButtonDisplayType.MenuItem)
            {
                // Puts the label 2 pixels right of the icon slot. The large and thumbnail menu
                // items below use 12.
                float textX = iconRectangle.Right + 2;
                textRectangle = new RectangleF(textX, drawArea.Y,
                    drawArea.Right - textX, drawArea.Height);
                stringFormat = new StringFormat();
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Near;
            }
            else if (CurrentDisplayType == ButtonDisplayType.LargeMenuItem || 
                CurrentDisplayType == ButtonDisplayType.ThumbnailMenuItem)
            {
                float textX = iconRectangle.Right + 12;
                textRectangle = new RectangleF(textX, drawArea.Y,
                    drawArea.Right - textX, drawArea.Height);
                stringFormat = new StringFormat();
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Near;
            }



            // SmallIcon draws no label, and any type not listed keeps an empty textRectangle and a
            // null format.
            if (CurrentDisplayType == ButtonDisplayType.LargeIcon ||
                 CurrentDisplayType == ButtonDisplayType.SmallIconWithLabel ||
                 CurrentDisplayType == ButtonDisplayType.MenuItem ||
                 CurrentDisplayType == ButtonDisplayType.LargeMenuItem ||
                 CurrentDisplayType == ButtonDisplayType.ThumbnailMenuItem)
            {

                g.DrawString(this.Label, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor),
                        textRectangle, stringFormat);
            }



            //draw flag
            if (PermanentlyNotAvailable)
            {
                // Drawn last, over the icon and label, using drawArea, which includes the pressed
                // offset.
                RibbonBar.Renderer.DrawPermanentlyNotAvialable(g, drawArea);
            }
        }


        public override void CalculateLayout(Graphics g, PaintContext context)
        {
            // The base layout runs first; the switch then replaces ImageSize and Size for the
            // current display type.
            base.CalculateLayout(g, context);

            ButtonDisplayType buttonDisplayType = CurrentDisplayType;
            switch (buttonDisplayType)
            {
                case ButtonDisplayType.LargeIcon:
                    // Measures again when no width is cached or the cached font does not match the
                    // style's current font.
                    if (calculatedWidth == null || widthCalculatedForFont != RibbonBar.Style.ItemFont)
                    {
                        ImageSize = RibbonBar.LargeIconSize;
                        SizeF textSize = g.MeasureString(Label, RibbonBar.Style.ItemFont);
                        float wordsWidth = textSize.Width;
                        int calcWidth;
                        // A label with a space is sized for its best two-line split. For example,
                        // if the wider line of the best split is 40 and the icon is 32, the width
                        // is 44.
                        if (Label.Contains(" "))
                        {
                            float twoLineTextWidth = GetTwoLineTextWidth(g, Label, RibbonBar.Style.ItemFont);
                            // The +4 adds two pixels of room on each side.
                            calcWidth = (int)(Math.Max(twoLineTextWidth, ImageSize.Width)) + 4;
                            hasMultiLineLabel = true;
                        }
                        else
                        {
                            calcWidth = (int)(Math.Max(wordsWidth, ImageSize.Width)) + 4;
                            hasMultiLineLabel = false;
                        }
                        this.calculatedWidth = calcWidth;
                    }
                    // The height fills the group's content area, e.g. a group height of 90, a
                    // header of 20 and padding of 3 give 90 - 20 - 6 = 64. A null width falls back
                    // to 1.
                    Size = new Size(calculatedWidth ?? 1, ParentGroup.Height - ParentGroup.HeaderHeight - ParentGroup.Padding * 2);
                    break;
                case ButtonDisplayType.SmallIconWithLabel:
                    // With no image the icon slot has zero width but keeps the small-icon height,
                    // so the row height matches buttons that have icons.
                    if (Image == null)
                        ImageSize = new Size(0, RibbonBar.SmallIconSize.Height);
                    else
                        ImageSize = RibbonBar.SmallIconSize;
                    SizeF wordSize = g.MeasureString(Label, RibbonBar.Style.ItemFont);
                    int wordWidth = (int)wordSize.Width;
                    // Width is the icon plus an 8-pixel gap plus the label width truncated to an
                    // int; height adds 4 pixels to the icon height.
                    Size = new Size(ImageSize.Width + 8 + wordWidth, ImageSize.Height + 4);

                    break;
                case ButtonDisplayType.SmallIcon:
                    ImageSize = RibbonBar.SmallIconSize;
                    Size = new Size(ImageSize.Width + 4, ImageSize.Height + 4);
                    break;
                case ButtonDisplayType.MenuItem:
                    ImageSize = RibbonBar.SmallIconSize;
                    SizeF menuTextSize = g.MeasureString(Label, RibbonBar.Style.ItemFont);
                    int menuTextWidth = (int)menuTextSize.Width;
                    // Menu items use the same formula with a 10-pixel gap; the large and thumbnail
                    // menu items below use 15 and 20.
                    Size = new Size(ImageSize.Width + 10 + menuTextWidth, ImageSize.Height + 4);
                    break;
                case ButtonDisplayType.LargeMenuItem:
                    ImageSize = RibbonBar.LargeIconSize;
                    SizeF largeMenuTextSize = g.MeasureString(Label, RibbonBar.Style.ItemFont);
                    int largeMenuTextWidth = (int)largeMenuTextSize.Width;
                    Size = new Size(ImageSize.Width + 15 + largeMenuTextWidth, ImageSize.Height + 4);
                    break;
                case ButtonDisplayType.ThumbnailMenuItem:
                    ImageSize = RibbonBar.ThumbnailIconSize;
                    SizeF thumbnailMenuTextSize = g.MeasureString(Label, RibbonBar.Style.ItemFont);
                    int thumbnailMenuTextWidth = (int)thumbnailMenuTextSize.Width;
                    Size = new Size(ImageSize.Width + 20 + thumbnailMenuTextWidth, ImageSize.Height + 4);
                    break;
                // Any other display type keeps the Size left by the base layout.
                default:
                    break;
            }

        }


        /// <summary>
        /// Tries each space as a line break, searching from the end. For each break it measures the
        /// first line and the second line plus the extra width, and keeps the smallest width of the
        /// wider line. It returns 0 when the text has no space.
        /// </summary>
        private float GetTwoLineTextWidth(Graphics g, string text, Font font)
        {
            float min = Single.MaxValue;
            int sp = text.Length;
            while ((sp = text.LastIndexOf(" ", sp)) != -1)
            {
                float width0 = g.MeasureString(text.Substring(0, sp), font).Width;
                float width1 = g.MeasureString(text.Substring(sp + 1), font).Width;
                width1 += GetSecondLineAdditionSpaceWidth();
                float max = Math.Max(width0, width1);
                min = Math.Min(min, max);
                // Moves the search start before the space just used, so the next search finds the
                // previous space.
                sp--;
            }
            if (min == Single.MaxValue)
                return 0;
            else
                return min;
        }

        /// <summary>
        /// Subclasses can return extra width to add to the second line before the two lines are
        /// compared.
        /// </summary>
        protected virtual float GetSecondLineAdditionSpaceWidth()
        {
            return 0;
        }

        /// <summary>
        /// The new checked state is set, and repainted, before the base click handling runs, so
        /// later click handlers see the toggled value. RibbonBar is notified last, and only when
        /// the button is attached to one.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (checkOnClick)
            {
                IsChecked = !IsChecked;
            }
            base.OnClick(e);
            if (RibbonBar != null)
                RibbonBar.OnRibbonButtonClicked(new RibbonButtonEventArgs(this));
        }

        public override RibbonItem Clone()
        {
            // Copies through the copy constructor, so the clone's display type is set but its size
            // is measured again on its next layout.
            RibbonButton clone = new RibbonButton(this);
            return clone;
        }


        /// <summary>
        /// Do not use this unless it's really necessary. Use property IsChecked instead
        /// </summary>
        public void SetCheckedWithoutEvents(bool value)
        {
            // Writes the field directly, skipping the Invalidate in IsChecked, so nothing repaints
            // until the next paint.
            isChecked = value;
        }


    }
}
