namespace ElleRen.Core.Projecting.Searching {
    /// <summary>
    /// Encapsulates a search result.
    /// </summary>
    public class SearchResult {

        private ConcreteDiagramItem foundItem;
        /// <summary>
        /// Gets or sets the found item.
        /// </summary>
        /// <value>The found item.</value>
        public ConcreteDiagramItem FoundItem {
            get { return foundItem; }
            set { foundItem = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResult"/> class.
        /// </summary>
        /// <param name="foundItem">The found item.</param>
        public SearchResult(ConcreteDiagramItem foundItem) {
            this.foundItem = foundItem;
        }
    }
}
