using System.Collections.Generic;

namespace ElleRen.Projecting.Searching
{
    /// <summary>
    /// Wrapper class for search results.
    /// </summary>
    public class SearchResults
    {
        /// <summary>
        /// Starts as an empty list, so a new instance never exposes a null list unless the setter
        /// assigns one.
        /// </summary>
        private List<SearchResult> results = new List<SearchResult>();
        /// <summary>
        /// Gets the search results.
        /// </summary>
        public List<SearchResult> Results
        {
            get { return results; }
            set { results = value; }
        }
    }
}
