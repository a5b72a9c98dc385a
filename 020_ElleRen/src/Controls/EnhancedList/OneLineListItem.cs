/*
 * A list item whose text is cut with an ellipsis when it does not fit TextBounds, where the base
 * item's text is simply clipped.
 */
using System.Drawing;

namespace ElleRen.Controls.EnhancedList {
    public class OneLineListItem : EnhancedListItem {
        protected static readonly StringFormat oneLineStringFormat = new StringFormat() {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            FormatFlags = StringFormatFlags.NoWrap,
            Trimming = StringTrimming.EllipsisCharacter
        };

        /// <summary>
        /// Chooses the colour the same way as the base DrawText; only the string format differs.
        /// </summary>
        public override void DrawText( Graphics g, bool isHover, bool isSelected ) {
            if ( isSelected )
                g.DrawString( Text, Owner.Font, new SolidBrush( Core.ApplicationRenderer.ListSelectionForeColor ), TextBounds, oneLineStringFormat );
            else
                g.DrawString( Text, Owner.Font, new SolidBrush( Core.ApplicationRenderer.ForeColor ), TextBounds, oneLineStringFormat );
        }
    }
}
