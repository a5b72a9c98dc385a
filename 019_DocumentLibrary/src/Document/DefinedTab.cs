namespace DocumentLibrary.Document
{
    /// <summary>
    /// A tab stop defined once by its position and shared wherever it is referenced.
    /// </summary>
    public class DefinedTab
    {
        #region Properties

        /// <summary>
        /// The position of the tab from the left of the line.
        /// </summary>
        public UnitValue Position
        {
            get { return position; }
            set { position = value; }
        }
        private UnitValue position;

        #endregion

        #region Constructor

        /// <summary>
        /// Create a new tab.
        /// </summary>
        /// <param name="position">The <see cref="UnitValue"/> to use for the position of the tab.</param>
        public DefinedTab(UnitValue position)
        {
            // The position is stored as given, with no range check, so zero or negative values are
            // kept.
            this.position = position;
        }

        #endregion
    }
}
