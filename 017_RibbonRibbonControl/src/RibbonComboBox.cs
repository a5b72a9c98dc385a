using GarreTix.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ribbon.RibbonControl
{

    /// <summary>
    /// Component of ribbon bar that serve as combo box
    /// </summary>
    public class RibbonComboBox : RibbonImageItem, IRibbonTextItem
    {
        /// <summary>
        /// Occurs when text in combo box changes by any manner
        /// </summary>
        public event TextChangedEventHandler TextChanged;

        /// <summary>
        /// Delegate for TextChanged event
        /// </summary>
        public delegate void TextChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Provides notification of changing of text
        /// </summary>
        /// <param name="e">Instance of EventArgs with event data</param>
        protected void OnTextChanged(EventArgs e)
        {
            // The ribbon bar is notified before the item's own subscribers. RibbonBar must be set
            // before Text is assigned.
            RibbonBar.OnRibbonItemTextChanged(new RibbonTextItemEventArgs(this, text));
            if (TextChanged != null) TextChanged(this, e);
        }

         /// <summary>
        /// Occurs when text is confirmed from within the ribbon bar body
        /// </summary>
        public event TextConfirmedEventHandler TextConfirmed;

        /// <summary>
        /// Delegate for TextConfirmed event
        /// </summary>
        public delegate void TextConfirmedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Provides notification of directly editing of text
        /// </summary>
        /// <param name="e">Instance of EventArgs with event data</param>
        protected void OnTextConfirmed(EventArgs e)
        {
            // As with text changes, the ribbon bar hears of the confirmation before local handlers
            // do.
            RibbonBar.OnRibbonItemTextConfirmed(new RibbonTextItemEventArgs(this, text));
            if (TextConfirmed != null) TextConfirmed(this, e);
        }

        /// <summary>
        /// Occurs when combo box choice changes by any manner
        /// </summary>
        public event SelectedItemChangedEventHandler SelectedItemChanged;

        /// <summary>
        /// Delegate for SelectedItemChanged event
        /// </summary>
        public delegate void SelectedItemChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Provides notification of changing of choice
        /// </summary>
        /// <param name="e">Instance of EventArgs with event data</param>
        protected void OnSelectedItemChanged(EventArgs e)
        {
            // The order is the ribbon notification, then DefaultAction with the new choice, then
            // the item's own subscribers.
            RibbonBar.OnRibbonItemChoiceChanged(new RibbonItemChoiceEventArgs(this, selectedItem));
            if (DefaultAction != null)
                DefaultAction(new ActionInput(this, selectedItem));
            if (SelectedItemChanged != null) SelectedItemChanged(this, e);
        }

        
        private string text;
        private object selectedItem;

       

        /// <summary>
        /// Text in the combo box
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                // The field is stored first so the ribbon notification and the handlers see the
                // new value. The ribbon's text box is updated only after all text handlers have
                // run.
                this.text = value;
                this.OnTextChanged(EventArgs.Empty);
                this.RibbonBar.UpdateTextBox();
            }
        }

        /// <summary>
        /// Selected item in combo box
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // Text is assigned through the property, so TextChanged and the text box update
                // run before SelectedItemChanged. A null choice shows as an empty string.
                selectedItem = value;
                if (selectedItem == null)
                    this.Text = "";
                else
                this.Text = selectedItem.ToString();

                // This runs after the text has been updated, so handlers of the choice event
                // already see the new Text.
                OnSelectedItemChanged(EventArgs.Empty);
                RibbonBarBody.Invalidate(this);
            }
        }

        private List<object> items = new List<object>();

        /// <summary>
        /// List of predefined items
        /// </summary>
        public List<object> Items
        {
            get { return items; }
            set { items = value; }
        }

        Rectangle textBounds = Rectangle.Empty;
        Rectangle buttonBounds = Rectangle.Empty;
        Rectangle editorBounds = Rectangle.Empty;

        /// <summary>
        /// Rectangle of text (can be Point.Empty)
        /// </summary>
        public Rectangle TextBounds
        {
            get { return textBounds; }
            set { textBounds = value; }
        }

        /// <summary>
        /// Rectangle of small button (can be Point.Empty)
        /// </summary>
        public Rectangle ButtonBounds
        {
            get { return buttonBounds; }
            set { buttonBounds = value; }
        }

        /// <summary>
        /// Rectangle of whole text box (can be Point.Empty)
        /// </summary>
        public Rectangle EditorBounds
        {
            get { return editorBounds; }
            set { editorBounds = value; }
        }

        private bool allowTextEditing = true;
        /// <summary>
        /// AllowTextEditing property
        /// </summary>
        public bool AllowTextEditing
        {
            get { return allowTextEditing; }
            set { allowTextEditing = value; }
        }
        

        bool isHoverButton;

        /// <summary>
        /// Ribbon combo box constructor
        /// </summary>
        public RibbonComboBox()
        {
            Size = new Size(60, 20);
        }

        /// <summary>
        /// Ribbon combo box constructor
        /// </summary>
        public RibbonComboBox(RibbonComboBox ribbonComboBox)
            : base(ribbonComboBox)
        {
            // The event delegates are copied, so the clone notifies the same subscribers as the
            // source.
            this.TextChanged = ribbonComboBox.TextChanged;
            this.TextConfirmed = ribbonComboBox.TextConfirmed;
            this.SelectedItemChanged = ribbonComboBox.SelectedItemChanged;
            
            // The Items list is not copied here, so the clone starts with its own empty list.
            this.text = ribbonComboBox.text;
            this.selectedItem = ribbonComboBox.selectedItem;

            this.textBounds = ribbonComboBox.textBounds;
            this.buttonBounds = ribbonComboBox.buttonBounds;
            this.editorBounds = ribbonComboBox.editorBounds;
            this.allowTextEditing = ribbonComboBox.allowTextEditing;
            this.Width = ribbonComboBox.Width;
            this.isHoverButton = ribbonComboBox.isHoverButton;
        }

        public int Width { get; set; }

        /// <summary>
        /// Draws component
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        /// <param name="context">Paint context</param>
        public override void Draw(PaintEventArgs e, PaintContext context)
        {
            
            Graphics g = e.Graphics;

            RectangleF imageBounds = Rectangle.Empty;

            if (Image != null)
            {
                // The image is centred vertically, e.g. a height of 20 and an image height of 16
                // put it 2 pixels below the top.
                imageBounds = new RectangleF(
                    Bounds.X,
                    Bounds.Y + (Bounds.Height - ImageSize.Height) / 2,
                    ImageSize.Width,
                    ImageSize.Height);

                g.DrawImage(Image, Rectangle.Round(imageBounds));
            }

            // Only the hovered item gets the hover colours. Within that, the button fill depends
            // on whether the pointer is over the arrow.
            if (RibbonBarBody.HoverItem == this)
            {

                g.FillRectangle(
                    new SolidBrush(RibbonBar.Style.HoverTextBoxBackgroundColor)
                    , editorBounds);

                if (isHoverButton)
                {
                    g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(
                        buttonBounds
                        , RibbonBar.Style.HoverBackgroundColor1
                        , RibbonBar.Style.HoverBackgroundColor2
                        , System.Drawing.Drawing2D.LinearGradientMode.Vertical), buttonBounds);
                    g.DrawRectangle(new Pen(RibbonBar.Style.HoverBorderColor), buttonBounds);
                }
                else
                {
                    g.DrawRectangle(new Pen(RibbonBar.Style.HoverTextBoxBorderColor, 1), buttonBounds);
                }

                g.DrawRectangle(new Pen(RibbonBar.Style.HoverTextBoxBorderColor,1), editorBounds);

                CommonShapes.DrawDownArrow(g,RibbonBar.Style.ItemForeColor, buttonBounds);
            }
            else
            {
                g.FillRectangle(
                    new SolidBrush(RibbonBar.Style.TextBoxBackgroundColor)
                    , editorBounds);
                g.DrawRectangle(new Pen(RibbonBar.Style.TextBoxBorderColor, 1), editorBounds);
                CommonShapes.DrawDownArrow(g, RibbonBar.Style.TextBoxBorderColor, buttonBounds);
            }




            // The text is drawn on one line and centred vertically, clipped to the text area
            // instead of wrapping.
            StringFormat sf = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near,
                FormatFlags = StringFormatFlags.NoWrap
            };
            g.DrawString(Text, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor), textBounds, sf);
        }


        /// <summary>
        /// Calculates items layout
        /// </summary>
        public override void CalculateLayout(Graphics g, PaintContext context)
        {
            base.CalculateLayout(g, context);

            // A Width of zero keeps the width worked out by the base layout. Otherwise the stored
            // width is scaled by zoom, e.g. 60 at zoom 1.5 gives 90.
            if (Width != 0)
                bounds.Width = (int)(Width * RibbonBar.Zoom);

            bounds.Height = RibbonBar.TextBoxHeight;

            // The arrow button is half as wide as the box is high, e.g. a height of 22 gives a
            // button 11 wide.
            int buttonWidth = bounds.Height / 2;

            if (Image == null)
            {
                // With no image the text starts at the left edge, e.g. a width of 90 and a height
                // of 22 give a text area 79 wide and 20 high.
                textBounds = new Rectangle(
                    bounds.X,
                    bounds.Y,
                    bounds.Width - buttonWidth,
                    bounds.Height - 2);
            }
            else
            {
                // With an image the text starts after the image plus a 2 pixel gap. With a 16 wide
                // image, a width of 90 and a button of 11, the text area is 90 - 16 - 2 - 11 = 61
                // wide.
                textBounds = new Rectangle(
                   bounds.X + ImageSize.Width + 2,
                   bounds.Y,
                   bounds.Width - ImageSize.Width - 2 - buttonWidth,
                   bounds.Height - 2);
            }

            // The button takes the text height rather than the full box height, so both rectangles
            // share the same bottom edge.
            buttonBounds = new Rectangle(
                bounds.Right - buttonWidth,
                bounds.Y,
                buttonWidth,
                textBounds.Height);

            // The editor spans from the start of the text to the right edge of the button, so the
            // image stays outside the drawn box.
            editorBounds = Rectangle.FromLTRB(
                textBounds.X,
                textBounds.Y,
                buttonBounds.Right,
                textBounds.Bottom);
            
        }

        /// <summary>
        /// MouseDown handler for component
        /// </summary>
        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);

            // The list opens when the press lands on the arrow, or anywhere on the box when text
            // editing is disabled.
            if (isHoverButton || !AllowTextEditing)
            {
                DropDownListPanel dropDown = new DropDownListPanel(this.RibbonBar, this);
                
                dropDown.ItemHeight = RibbonBar.MenuItemHeight;
                   
                // The list is placed below the box's bottom-left corner, converted to screen
                // coordinates.
                RibbonBar.ShowDropDown(dropDown,
                  PointToScreen(new Point((int)bounds.Left, (int)bounds.Bottom)),
                  ToolStripDropDownDirection.BelowRight,
                  true

                  );
            }
        }

        /// <summary>
        /// MouseMove handler for component
        /// </summary>
        public override void MouseMove(MouseEventArgs e)
        {
            base.MouseMove(e);
          
                // This is recomputed on every move. Draw uses it to decide whether the arrow
                // button gets the hover fill.
                isHoverButton = buttonBounds.Contains(e.Location);
           
        }


        public override RibbonItem Clone()
        {
            return new RibbonComboBox(this);
        }

        internal override void Offset(int x, int y)
        {
            // The cached rectangles are shifted along with the bounds, so they stay aligned
            // without a new layout pass.
            base.Offset(x, y);

            textBounds.Offset(x, y);
            buttonBounds.Offset(x, y);
            editorBounds.Offset(x, y);
        }

        public void ConfirmText()
        {
            // Confirmation is separate from TextChanged, so setting Text alone never raises
            // TextConfirmed.
            OnTextConfirmed(EventArgs.Empty);

        }

        public void SetTextWithoutEvents(string text)
        {
            // This writes only the field. It raises no TextChanged and does not update the ribbon
            // text box or repaint.
            this.text = text;
        }
    }




    /// <summary>
    /// Base class for RibbonBar components which has images
    /// </summary>
    public abstract class RibbonImageItem : RibbonItem
    {
        /// <summary>
        /// Main image of the component
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
            }
        }

        /// <summary>
        /// Size of button image
        /// </summary>
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        /// <summary>
        /// Image of small size
        /// </summary>
        public Image SmallImage
        {
            get { return smallImage; }
            set { smallImage = value; }
        }

        /// <summary>
        /// Image of large size
        /// </summary>
        public Image LargeImage
        {
            get { return largeImage; }
            set { largeImage = value; }
        }

        /// <summary>
        /// This size is also used by the combo box layout to reserve space for the image.
        /// </summary>
        private Size imageSize = new Size(16, 16);
        private Image image;
        private Image smallImage;
        private Image largeImage;

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        protected RibbonImageItem()
            : base()
        {

        }

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        public RibbonImageItem(string name)
            : base(name)
        {

        }

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        public RibbonImageItem(string name, string localizationName)
            : base(name, localizationName)
        {

        }

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        public RibbonImageItem(RibbonImageItem item)
            : base(item)
        {
            // Only the image references are copied; the images themselves are shared with the
            // source item.
            this.LargeImage = item.LargeImage;
            this.SmallImage = item.SmallImage;
            this.Image = item.Image;
        }

    }

    /// <summary>
    /// Menu item of RibbonSplitButton component
    /// </summary>
    public class RibbonMenuItem
    {
        /// <summary>
        /// Event that occurs when menu item is clicked
        /// </summary>
        public event ClickEventHandler Click;

        /// <summary>
        /// Delegate for Click event
        /// </summary>
        public delegate void ClickEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Provides notification when menu item is clicked
        /// </summary>
        /// <param name="e">Instance of EventArgs with event data</param>
        protected void OnClick(EventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        private RibbonSplitButton owner;
        private RibbonItem item;
        private string name;
        private string text;
        /// <summary>
        /// Location and size of menu items
        /// </summary>
        protected Rectangle bounds;
        private object tag;

        /// <summary>
        /// Owner of menu item
        /// </summary>
        public RibbonSplitButton Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// RibbonBar containing owner of menu item
        /// </summary>
        public RibbonBar RibbonBar
        {
            // Owner must be set before this is read or before Draw is called.
            get { return owner.RibbonBar; }
        }

        /// <summary>
        /// RibbonItem displayed by this menu item
        /// </summary>
        public RibbonItem Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// Name of this menu item
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Text displayed in item if Item property is null
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Location and size of menu items
        /// </summary>
        public virtual Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        /// Location of menu item
        /// </summary>
        public Point Location
        {
            get { return bounds.Location; }
            set { bounds.Location = value; }
        }

        /// <summary>
        /// Size of menu item
        /// </summary>
        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; }
        }

        /// <summary>
        /// User defined data of item
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }


        /// <summary>
        /// Constructor for RibbonMenuItem
        /// </summary>
        public RibbonMenuItem(string text)
        {
            // New menu items start at 70 by 60 until the owner resizes them.
            Size = new Size(70, 60);
            Text = text;
        }

        /// <summary>
        /// Draws component
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        public void Draw(PaintEventArgs e, bool isHover)
        {
            Graphics g = e.Graphics;

            RectangleF buttonBounds = Bounds;

            Rectangle hoverRect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

            if (isHover)
            {
                RibbonBar.Renderer.DrawMenuHover(g, hoverRect);
            }

            RectangleF captionBounds = Rectangle.Empty;
            StringFormat sf = null;

            float widthDistance = 2;

            // The caption starts 2 pixels from the left edge of the drawing surface, not from
            // Bounds.X.
            captionBounds = new RectangleF(widthDistance,
                buttonBounds.Y,
                buttonBounds.Right - widthDistance,
                buttonBounds.Height);

            sf = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };



            // Text is drawn whether or not Item is set.
            g.DrawString(Text, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor), captionBounds, sf);




            // Item must be set before drawing. The unavailable mark is drawn over the whole item
            // rectangle after the caption.
            if (item.PermanentlyNotAvailable)
            {
                RibbonBar.Renderer.DrawPermanentlyNotAvialable(g
                    , hoverRect);
            }
        }


    }
}
