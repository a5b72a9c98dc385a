/*
 * Event data that hands the chosen ResultItemAction to ResultSelected handlers, such as
 * ResultForm's subscribers.
 */
using System;

namespace ElleRen.Controls.SmartSearchBox
{
    public class ResultEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor; it holds whatever is passed, null included.
        /// </summary>
        public ResultItemAction Action { get; private set; }
        public ResultEventArgs(ResultItemAction action)
        {
            Action = action;
        }
    }
}
