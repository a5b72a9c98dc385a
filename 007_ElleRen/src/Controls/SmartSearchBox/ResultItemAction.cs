namespace ElleRen.Controls.SmartSearchBox
{
    /// <summary>
    /// Represents an action to be called when a <see cref="ResultItem" /> has been chosen.
    /// </summary>
    public abstract class ResultItemAction
    {
        /// <summary>
        /// Performs the action.
        /// </summary>
        public abstract void DoAction();

        /// <summary>
        /// Gets or sets the main form.
        /// </summary>
        public MainForm MainForm { get; set; }
    }
}
