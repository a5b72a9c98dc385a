/*
 * Holds one chat-style message (text, sender, timestamp and flags) along with the layout
 * rectangles a list control assigns to it, and paints itself into those rectangles. A caller
 * invokes Draw, which paints the selection fill, then the hover fill, then the text box and sender
 * line, so each layer covers the one before. MessageEventArgs carries one or more items in its own
 * list for message events. Text drawing reads the font from the owning MessageListBox, so Owner
 * must be set before Draw or DrawText.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
namespace GarreTix.Controls.MessageListControl
{

    public class MessageEventArgs : EventArgs
    {
        private List<MessageItem> items;
        public List<MessageItem> Items
        {
            get { return items; }
        }
        public MessageEventArgs(IEnumerable<MessageItem> items)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not alter the event's Items.
            this.items = new(items);
        }
        public MessageEventArgs(MessageItem item)
        {
            items = [item];
        }
    }
    [Serializable]
    public class MessageItem
    {
        protected static readonly StringFormat messageStringFormat = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.None
        };

        protected static readonly StringFormat senderStringFormat = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.None,
            FormatFlags = StringFormatFlags.NoWrap
        };

        private string sender;
        public virtual string Sender
        {
            get { return sender; }
            set { sender = value; }
        }
        private string text;
        public virtual string Text
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// TextBounds, SenderNameBounds and Bounds are only stored here and never computed by this
        /// class, so whatever lays out the list must set them before drawing.
        /// </summary>
        private Rectangle textBounds;
        public Rectangle TextBounds
        {
            get { return textBounds; }
            set { textBounds = value; }
        }
        private Rectangle senderNameBounds;
        public Rectangle SenderNameBounds
        {
            get { return senderNameBounds; }
            set { senderNameBounds = value; }
        }
        private Rectangle bounds;
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
        private object tag;
        /// <summary>
        /// Optional object to store user data with the item.
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        /// <summary>
        /// Visible and IsMine both start true, and only the four-argument constructor sets IsMine.
        /// </summary>
        private bool visible = true;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        private bool isMine = true;
        public bool IsMine
        {
            get { return isMine; }
            set { isMine = value; }
        }
        /// <summary>
        /// Owner is excluded from serialization, so a deserialized item has a null owner and must
        /// be given one again before DrawText, which reads owner.Font without a null check.
        /// </summary>
        [NonSerialized]
        private MessageListBox owner;
        public MessageListBox Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        /// <summary>
        /// The position the message is in the order of the queue.
        /// </summary>
        private int orderIndex;
        public int OrderIndex
        {
            get { return orderIndex; }
            set { orderIndex = value; }
        }

        private DateTime creationDate;
        /// <summary>
        /// The datetime that the message was first created.
        /// </summary>
        public DateTime CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        public MessageItem()
        {

        }

        public MessageItem(string text)
            : this()
        {
            this.text = text;
        }

        /// <summary>
        /// Chains through MessageItem(string), so Text is set before the sender, date and ownership
        /// flag.
        /// </summary>
        public MessageItem(string text, string sender, DateTime creationDate, bool isMine)
            : this(text)
        {
            this.sender = sender;
            this.creationDate = creationDate;
            this.isMine = isMine;
        }


        public virtual void DrawSelection(Graphics g)
        {
            // Focus of the owning list picks the active or inactive selection style, and with no
            // owner the inactive style is used.
            if (owner != null && owner.Focused)
            {
                ApplicationRenderer.GetRenderer(g).DrawMainListSelection(g, bounds);
            }
            else
            {
                ApplicationRenderer.GetRenderer(g).DrawInactiveMainListSelection(g, bounds);
            }
        }

        public virtual void DrawHover(Graphics g)
        {
            ApplicationRenderer.GetRenderer(g).DrawListHover(g, bounds);
        }


        /// <summary>
        /// Order matters: the selection and hover backgrounds go down first and DrawText fills its
        /// text box white on top, so the highlight shows only outside TextBounds.
        /// </summary>
        public virtual void Draw(Graphics g, bool isHover, bool isSelected)
        {
            if (isSelected)
                DrawSelection(g);

            if (isHover)
                DrawHover(g);

            DrawText(g, isHover, isSelected);
        }

        public virtual void DrawText(Graphics g, bool isHover, bool isSelected)
        {
            Brush textBrush;
            if (isSelected)
            {
                textBrush = new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionForeColor);
            }
            else
            {
                textBrush = new SolidBrush(ApplicationRenderer.BasicStyle.ForeColor);
            }

            // The white box with a light gray border forms the message bubble and is filled the
            // same way whatever the hover or selection state.
            g.FillRectangle(new SolidBrush(Color.White), this.textBounds);
            g.DrawRectangle(new Pen(Color.LightGray), this.textBounds);

            // The message is drawn inside TextBounds after passing -10 to InflateRectangle,
            // wrapped by messageStringFormat with no trimming.
            Rectangle innerRect = DrawingUtils.InflateRectangle(this.textBounds, -10);
            g.DrawString(this.Text, owner.Font, textBrush, innerRect, messageStringFormat);

            Rectangle senderRect = DrawingUtils.InflateRectangle(this.senderNameBounds, -10);
            // hh is the 12-hour hour with no AM/PM marker, so 14:05:09 and 02:05:09 both render as
            // 02:05:09, and for sender x the line reads 02:05:09, x.
            string s = this.CreationDate.ToString("hh:mm:ss") + ", " + this.sender;
            // senderStringFormat adds NoWrap, so the timestamp-and-sender line stays on one line
            // inside the adjusted SenderNameBounds.
            g.DrawString(s, owner.Font, textBrush, senderRect, senderStringFormat);
        }


        public virtual void DrawOddRow(Graphics g)
        {
            // Black at alpha 40 of 255 darkens the whole row slightly; this is separate from Draw,
            // so the caller decides which rows get it and in what order.
            g.FillRectangle(new SolidBrush(Color.FromArgb(40, Color.Black)), bounds);
        }


    }
}
