using System.Collections.Generic;

namespace ElleRen.Core.Projecting.Searching {

    /// <summary>
    /// Searches an item collection for an item that matches the specified search request.
    /// </summary>
    public class ElementSearcher {

        private IList<ConcreteDiagramItem> items;
        /// <summary>
        /// Gets or sets the items that will be searched.
        /// </summary>
        /// <value>The items.</value>
        public IList<ConcreteDiagramItem> Items {
            get { return items; }
            set { items = value; }
        }

        private int searchCursor;
        /// <summary>
        /// Gets or sets the search cursor.
        /// </summary>
        /// <value>The search cursor.</value>
        public int SearchCursor {
            get { return searchCursor; }
            set { searchCursor = value; }
        }

        private SearchRequest request;
        /// <summary>
        /// Gets or sets the search request being processed.
        /// </summary>
        /// <value>The request.</value>
        public SearchRequest Request {
            get { return request; }
            set { request = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementSearcher"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public ElementSearcher(IList<ConcreteDiagramItem> items) {
            this.items = items;
        }

        /// <summary>
        /// Starts a new search request.
        /// The previous search request is discarded (this method restarts the searching).
        /// </summary>
        /// <param name="request">The search request.</param>
        /// <returns></returns>
        public SearchResult Search(SearchRequest request) {
            // Resets the cursor so that the new request starts from the first item.
            searchCursor = 0;
            this.request = request;

            return SearchNext();
        }

        /// <summary>
        /// Searches the next item match.
        /// </summary>
        /// <returns></returns>
        public SearchResult SearchNext() {
            if (searchCursor > items.Count) {
                searchCursor = 0; // No more items to match - stop search (if this is called again the search process will be restarted)
            }

            // Example: 5 items, match at index 2, cursor becomes 3. The next call searches items 3
            // and 4, then returns null and resets to 0, so a further call wraps to the start.
            for (int i = searchCursor; i < items.Count; i++) {
                SearchInfo searchInfo = items[i].Search(request);
                if (searchInfo.Successful) {
                    searchCursor = i + 1;
                    return new SearchResult(items[i]);
                }
            }

            searchCursor = 0; // No more items to match - stop search (if this is called again the search process will be restarted)
            return null;
        }

        /// <summary>
        /// Searches for the next match using the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A <see cref="SearchResult"/> instance depending on whether a matching item has been found.</returns>
        public SearchResult SearchNext(SearchRequest request) {
            // A request equal by value to the current one continues from the cursor. Any other
            // request restarts from the first item.
            if (this.request != null && this.request.Equals(request)) {
                return SearchNext();
            }
            else {
                return Search(request);
            }
        }
    }
}
