/*
 * Carries a changed text range as a start index and a length. Empty builds a new instance with
 * index -1 and length 0 to mean no range.
 */
using System;

namespace ElleRen.Core.TextRendering
{
    public class TextChangeEventArgs
    {
        private int index;
        private int length;

        public static TextChangeEventArgs Empty
        {
            get { return new TextChangeEventArgs(-1, 0); }
        }


        public int Index
        {
            get { return this.index; }
        }

        public int Length
        {
            get { return this.length; }
        }

        public TextChangeEventArgs(int index, int length)
        {
            this.index = index;
            this.length = length;
        }
    }
}
