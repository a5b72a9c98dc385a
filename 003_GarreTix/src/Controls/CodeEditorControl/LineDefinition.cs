/*
 * Describes one line as an Index with From and To offsets and derives its Length from them. For
 * example, From 10 and To 25 give Length 15. Nothing checks the order of From and To, so Length
 * follows whatever values are set.
 */
using System;

namespace GarreTix.Controls.CodeEditorControl
{
    public class LineDefinition
    {
        private int index;
        private int from;
        private int to;

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public int From
        {
            get
            {
                return from;
            }
            set
            {
                from = value;
            }
        }

        public int To
        {
            get
            {
                return to;
            }
            set
            {
                to = value;
            }
        }

        /// <summary>
        /// Computed on every read, so it tracks later changes to From or To.
        /// </summary>
        public int Length
        {
            get
            {
                return to - from;
            }
        }

        public LineDefinition(int index, int from, int to)
        {
            this.index = index;
            this.from = from;
            this.to = to;
        }
    }
}
