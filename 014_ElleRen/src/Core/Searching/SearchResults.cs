using ElleRen.Core.Projecting;
using System.Collections.Generic;

namespace ElleRen.Core.Searching
{
    /// <summary>
    /// Represents the results of a search operation.
    /// </summary>
    public class SearchResults
    {
        /// <summary>
        /// The list starts empty and is never null unless a caller assigns null through the setter.
        /// </summary>
        List<SearchResult> results = new List<SearchResult>();

        /// <summary>
        /// Gets the collection of search result objects.
        /// </summary>
        public List<SearchResult> Results
        {
            get { return results; }   
            set { results = value; }
        }

    }
}
