using System;
using System.Windows.Forms;

namespace GarreTix.Controls.ZoomControl
{
    /// <summary>
    /// A Zoom handler sets Cancel when nothing changed, and the button then stops repeating.
    /// </summary>
    public class ZoomButtonEventArgs : EventArgs
    {
        #region Member Variables
        private bool cancel;
        #endregion

        public ZoomButtonEventArgs()
        {
        }

        #region Properties

        #region Cancel
        /// <summary>
        /// Gets or sets a value indicating whether the event should be cancelled
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        #endregion

        #endregion
    }
}
