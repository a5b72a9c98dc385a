/*
 * Describes one item of an owner-drawn list box and paints it. Draw paints the selection
 * highlight, then the hover highlight, then the text, using the owner's font and the application
 * renderer's colors. Bounds and ContentBounds are assigned from outside, and the text and check
 * box rectangles are derived from them on each read. Subclasses change the layout or format by
 * overriding TextBounds or DrawText. Owner must be set before any drawing method runs, because
 * selection and text drawing read from it.
 */
using System.Drawing;

namespace ElleRen.Controls.EnhancedList {
    public class EnhancedListItem {
        /// <summary>
        /// This format is shared by every item: it is left-aligned, vertically centred and kept to
        /// one line with no trimming, so long text is clipped at TextBounds.
        /// </summary>
        protected static readonly StringFormat defaultStringFormat = new StringFormat() {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.None,
            FormatFlags = StringFormatFlags.NoWrap
        };

        /// <summary>
        /// Right-aligned variant of the default format, for text placed against the far edge.
        /// </summary>
        protected static readonly StringFormat sideTextStringFormat = new StringFormat() {
            Alignment = StringAlignment.Far,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.None,
            FormatFlags = StringFormatFlags.NoWrap
        };

        private string text;

        public virtual string Text {
            get { return text; }
            set { text = value; }
        }

        private Rectangle contentBounds;

        public Rectangle ContentBounds {
            get { return contentBounds; }
            set { contentBounds = value; }
        }

        private Rectangle bounds;

        public Rectangle Bounds {
            get { return bounds; }
            set { bounds = value; }
        }

        private bool isChecked;

        public bool IsChecked {
            get { return isChecked; }
            set { isChecked = value; }
        }

        private object tag;

        public object Tag {
            get { return tag; }
            set { tag = value; }
        }

        private bool visible = true;

        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Insets the content by 10 pixels on each side; for example, content at X=0 with Width=200
        /// gives text at X=10 with Width=180.
        /// </summary>
        public virtual RectangleF TextBounds {
            get {
                return new RectangleF( contentBounds.X + 10, contentBounds.Y, contentBounds.Width - 20, contentBounds.Height );
            }
        }

        /// <summary>
        /// An 18-pixel square set 2 pixels in from the left of the full bounds and centred
        /// vertically by integer division; with Height=30 its Y is bounds.Y+6.
        /// </summary>
        public virtual Rectangle CheckBoxBounds {
            get {
                return new Rectangle( bounds.X + 2, bounds.Y + ( bounds.Height - 18 ) / 2, 18, 18 );
            }
        }

        private EnhancedListBox owner;

        public EnhancedListBox Owner {
            get { return owner; }
            set { owner = value; }
        }

        public EnhancedListItem() {
        }

        public EnhancedListItem( string text )
            : this() {
            this.text = text;
        }

        /// <summary>
        /// Each overload chains to the shorter one and sets one more field.
        /// </summary>
        public EnhancedListItem( string text, bool isChecked )
            : this( text ) {
            this.isChecked = isChecked;
        }

        public EnhancedListItem( string text, bool isChecked, object tag )
            : this( text, isChecked ) {
            this.tag = tag;
        }

        /// <summary>
        /// Chooses the active or inactive highlight depending on whether the owner control has
        /// focus.
        /// </summary>
        public virtual void DrawSelection( Graphics g ) {
            if ( owner.Focused )
                Core.ApplicationRenderer.DrawListSelection( g, bounds );
            else
                Core.ApplicationRenderer.DrawInactiveListSelection( g, bounds );
        }

        public virtual void DrawHover( Graphics g ) {
            Core.ApplicationRenderer.DrawListHover( g, bounds );
        }

        /// <summary>
        /// The highlights are painted first so that the text lands on top of them.
        /// </summary>
        public virtual void Draw( Graphics g, bool isHover, bool isSelected ) {
            if ( isSelected )
                DrawSelection( g );

            if ( isHover )
                DrawHover( g );

            DrawText( g, isHover, isSelected );
        }

        /// <summary>
        /// Selected items use the renderer's selection text colour so the text stays readable on
        /// the highlight.
        /// </summary>
        public virtual void DrawText( Graphics g, bool isHover, bool isSelected ) {
            if ( isSelected )
                g.DrawString( Text, owner.Font, new SolidBrush( Core.ApplicationRenderer.ListSelectionForeColor ), TextBounds, defaultStringFormat );
            else
                g.DrawString( Text, owner.Font, new SolidBrush( Core.ApplicationRenderer.ForeColor ), TextBounds, defaultStringFormat );
        }

        /// <summary>
        /// Shades the full bounds with black at alpha 40 of 255; Draw does not call this itself.
        /// </summary>
        public virtual void DrawOddRow( Graphics g ) {
            g.FillRectangle( new SolidBrush( Color.FromArgb( 40, Color.Black ) ), bounds);
        }
    }
}
