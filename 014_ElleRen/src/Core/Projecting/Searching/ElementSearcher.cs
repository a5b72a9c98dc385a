using System.Collections.Generic;
using ElleRen.Core.Searching;

namespace ElleRen.Core.Projecting.Searching {

    /// <summary>
    /// Searches an item collection for the texts that match a search request (ElleRen.Core.Searching's):
    /// each match is one SearchResult, an item giving as many as its texts hold.
    /// </summary>
    public class ElementSearcher {

        private IList<IConcreteDiagramElement> items;
        /// <summary>
        /// Gets or sets the items that will be searched.
        /// </summary>
        public IList<IConcreteDiagramElement> Items {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// The index, among the matches of the request, of the match that SearchNext gives next.
        /// </summary>
        public int SearchRangeCursor { get; set; }

        /// <summary>The match that SearchNext gave last; null before any, or after the matches ran out.</summary>
        public ElleRen.Core.Searching.SearchResult LastSearchResult { get; private set; }

        private ElleRen.Core.Searching.SearchRequest request;
        /// <summary>
        /// Gets or sets the search request being processed.
        /// </summary>
        public ElleRen.Core.Searching.SearchRequest Request {
            get { return request; }
            set { request = value; }
        }

        public ElementSearcher(IList<IConcreteDiagramElement> items) {
            this.items = items;
        }

        /// <summary>
        /// Every match of the request in the items, item by item, each text's matches in order.
        /// </summary>
        public List<ElleRen.Core.Searching.SearchResult> SearchAll(ElleRen.Core.Searching.SearchRequest request) {
            List<ElleRen.Core.Searching.SearchResult> results = new List<ElleRen.Core.Searching.SearchResult>();
            foreach (IConcreteDiagramElement item in items) {
                SearchInfo searchInfo = item.Search(request);
                if (searchInfo == null || !searchInfo.Successful) continue;
                foreach (FoundPart part in searchInfo.Found) {
                    foreach (FoundRange range in part.Ranges)
                        results.Add(new ElleRen.Core.Searching.SearchResult(item, part, range.Start, range.Length));
                }
            }
            return results;
        }

        /// <summary>
        /// Starts a new search request: the previous one is discarded and the first match is given.
        /// </summary>
        public ElleRen.Core.Searching.SearchResult Search(ElleRen.Core.Searching.SearchRequest request) {
            SearchRangeCursor = 0;
            this.request = request;
            return SearchNext();
        }

        /// <summary>
        /// The next match of the current request; null when there is none more (the next call then
        /// starts from the first match again).
        /// </summary>
        public ElleRen.Core.Searching.SearchResult SearchNext() {
            List<ElleRen.Core.Searching.SearchResult> results = request == null ? new List<ElleRen.Core.Searching.SearchResult>() : SearchAll(request);
            if (SearchRangeCursor >= results.Count) {
                SearchRangeCursor = 0;
                LastSearchResult = null;
                return null;
            }
            LastSearchResult = results[SearchRangeCursor];
            SearchRangeCursor++;
            return LastSearchResult;
        }

        /// <summary>
        /// Searches for the next match using the specified request: a request equal by value to
        /// the current one continues from the cursor; any other starts from the first match.
        /// </summary>
        public ElleRen.Core.Searching.SearchResult SearchNext(ElleRen.Core.Searching.SearchRequest request) {
            if (this.request != null && this.request.Equals(request)) {
                return SearchNext();
            }
            else {
                return Search(request);
            }
        }
    }
}
