using System.ComponentModel;
using ElleRen.Core;

namespace ElleRen.EnhancedTreeView
{
	/// <summary>
	/// The event arguments for validating a label edit
	/// </summary>
    public class ValidateLabelEditEventArgs : CancelEventArgs
    {
        #region Member Variables
        private string label;
        #endregion

	    /// <summary>
		/// Constructor
	    /// </summary>
        public ValidateLabelEditEventArgs(string label)
        {
            this.label = label;
            // Edits are accepted unless a handler sets Cancel.
            this.Cancel = false;
        }

        #region Properties

        #region Label

		/// <summary>
		/// The text of the label being edited
		/// </summary>
        public string Label
        {
            get { return label; }
            // Settable, so a handler can replace the label text.
            set { label = value; }
        }

        #endregion

        #endregion
    }
}
