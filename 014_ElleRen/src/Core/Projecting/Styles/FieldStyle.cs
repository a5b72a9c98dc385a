/*
 * Describes how a field is drawn: a background, a border, a text style and a gloss flag, each
 * starting from a default value. While isReadOnly is true, the Background, Border and TextStyle
 * setters throw InvalidOperationException, so such a style can still be read but those parts
 * cannot be replaced.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.Projecting.Styles
{
    [Serializable]
    public class FieldStyle
    {
        /// <summary>
        /// Constant string used in exception messages.
        /// </summary>
        internal static readonly string ReadOnlyExceptionMessage = "Style is in read-only state.";

        /// <summary>
        /// Set only through the private IsReadOnly setter; while true, the guarded setters throw.
        /// </summary>
        private bool isReadOnly;
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            private set { isReadOnly = value; }
        }

        public ItemStyleBackground Background
        {
            get
            {
                return background;
            }
            set
            {
                if (isReadOnly)
                    throw new InvalidOperationException(ReadOnlyExceptionMessage);

                background = value;
            }
        }
        private ItemStyleBackground background = new ItemStyleBackground();

        public ItemStyleBorder Border
        {
            get { return border; }
            set
            {
                if (isReadOnly)
                    throw new InvalidOperationException(ReadOnlyExceptionMessage);

                border = value;
            }
        }
        private ItemStyleBorder border = new ItemStyleBorder();

        public TextStyle TextStyle
        {
            get { return textStyle; }
            set
            {
                if (isReadOnly)
                    throw new InvalidOperationException(ReadOnlyExceptionMessage);

                textStyle = value;
            }
        }
        /// <summary>
        /// Defaults to a 10-point bold font named by ItemStyle.DefaultElementFontName, in black,
        /// centred both horizontally and vertically.
        /// </summary>
        private TextStyle textStyle = new TextStyle(new Font(ItemStyle.DefaultElementFontName, 10, FontStyle.Bold), Color.Black, StringAlignment.Center, StringAlignment.Center);

        public bool GlossEffect
        {
            get { return glossEffect; }
            set { glossEffect = value; }
        }
        /// <summary>
        /// Gloss is on unless turned off.
        /// </summary>
        private bool glossEffect = true;

        public FieldStyle()
        {
        }
    }
}
