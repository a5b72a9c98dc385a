/*
 * Holds the formatting for one line: its Index and a dictionary of TextFormat entries keyed by
 * int. ScreenFormattingEventArgs.SetFormats keys whole lines by this Index, so each line should
 * appear once in a list passed there.
 */
using System;
using System.Collections.Generic;

using GarreTix.Localization;

namespace GarreTix.Controls.CodeEditorControl
{
    public class LineFormat
    {
        private int index;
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
        /// <summary>
        /// Starts as an empty dictionary; it becomes null only if a caller assigns null through the
        /// setter.
        /// </summary>
        private Dictionary<int, TextFormat> formats = new Dictionary<int, TextFormat>();
        public Dictionary<int, TextFormat> Formats
        {
            get
            {
                return formats;
            }
            set
            {
                formats = value;
            }
        }

        public LineFormat(int index)
        {
            this.index = index;
        }
    }
}
