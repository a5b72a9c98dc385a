namespace ElleRen.Projecting.Searching
{
    /// <summary>
    /// Represents a diagram item that meets the criteria of a search predicate.
    /// </summary>
    internal class SearchResult
    {
        #region Properties

        /// <summary>
        /// This holds only a reference to the found item, so changes made to the item show through
        /// the result.
        /// </summary>
        private ConcreteDiagramItem foundItem;
        /// <summary>
        /// Gets or sets a diagram item that meets the criteria of a search predicate.
        /// </summary>
        public ConcreteDiagramItem FoundItem
        {
            get { return foundItem; }
            set { foundItem = value; }
        }
        #endregion

        /// <summary>
        /// Creates a new instance of the SearchResult class.
        /// </summary>
        /// <param name="foundItem">A diagram item that meets the criteria of a search predicate.</param>
        internal SearchResult(ConcreteDiagramItem foundItem)
        {
            // The constructor does not check for null, so a result can hold no item.
            this.foundItem = foundItem;
        }
    }
}
