/*
 * Carries the start index and length of a text change.
 */
using System;

namespace GarreTix.Common.TextRendering
{
    public class TextChangeEventArgs
    {
        private int index;
        private int length;

        /// <summary>
        /// Returns a new instance each time, with index -1 and length 0 marking that there is no
        /// change position.
        /// </summary>
        public static TextChangeEventArgs Empty
        {
            get { return new TextChangeEventArgs(-1, 0); }
        }

        public int Index
        {
            get { return index; }
        }

        public int Length
        {
            get { return length; }
        }

        public TextChangeEventArgs(int index, int length)
        {
            this.index = index;
            this.length = length;
        }
    }
}
