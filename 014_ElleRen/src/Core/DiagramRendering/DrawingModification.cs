/*
 * Holds a set of plain settings: an optional replacement ItemStyle, a ReplaceAll flag, five
 * per-part replace flags and a Hidden flag, all stored as given with no checks or logic tying them
 * together.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
    public class DrawingModification
    {
        /// <summary>
        /// Starts as null until assigned, and the setter accepts null, so a reader of
        /// ReplacementStyle cannot assume a style is present.
        /// </summary>
        private ItemStyle replacementStyle;
        /// <summary>
        /// Kept separately from the per-part flags below, so setting it changes none of them.
        /// </summary>
        private bool replaceAll;

        public ItemStyle ReplacementStyle
        {
            get
            {
                return replacementStyle;
            }

            set
            {
                replacementStyle = value;
            }
        }

        public bool ReplaceAll
        {
            get
            {
                return replaceAll;
            }

            set
            {
                replaceAll = value;
            }
        }

        /// <summary>
        /// Each of these flags is independent and defaults to false.
        /// </summary>
        private bool replaceBorder;
        private bool replaceBackgroundColor;
        private bool replaceTextStyle;
        private bool replaceTextFont;
        private bool replaceTextColor;
        private bool hidden;

        public bool ReplaceBorder
        {
            get
            {
                return replaceBorder;
            }

            set
            {
                replaceBorder = value;
            }
        }

        public bool ReplaceBackgroundColor
        {
            get
            {
                return replaceBackgroundColor;
            }

            set
            {
                replaceBackgroundColor = value;
            }
        }

        public bool ReplaceTextStyle
        {
            get
            {
                return replaceTextStyle;
            }

            set
            {
                replaceTextStyle = value;
            }
        }

        public bool ReplaceTextFont
        {
            get
            {
                return replaceTextFont;
            }

            set
            {
                replaceTextFont = value;
            }
        }

        public bool ReplaceTextColor
        {
            get
            {
                return replaceTextColor;
            }

            set
            {
                replaceTextColor = value;
            }
        }

        public bool Hidden
        {
            get
            {
                return hidden;
            }

            set
            {
                hidden = value;
            }
        }

        /// <summary>
        /// Leaves ReplacementStyle null and every flag false.
        /// </summary>
        public DrawingModification()
        {
                
        }

        /// <summary>
        /// Sets only the hidden flag, so new DrawingModification(true) has Hidden true, while every
        /// replace flag stays false and ReplacementStyle stays null.
        /// </summary>
        public DrawingModification(bool hidden)
        {
                this.hidden = hidden;
        }
    }
}
