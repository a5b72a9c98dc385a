/*
 * Steps through a list of diagram items to find the items that match a search request, one at a
 * time. Search starts over at the first item and SearchNext resumes after the last hit. The
 * SearchNext that takes a request resumes only when that request equals the stored one, and
 * otherwise starts over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.Projecting.Searching
{
    public class ElementSearcher
    {
        private IList<ConcreteDiagramItem> items;

        public IList<ConcreteDiagramItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        private int searchCursor;

        public int SearchCursor
        {
            get { return searchCursor; }
            set { searchCursor = value; }
        }

        private SearchRequest request;

        public SearchRequest Request
        {
            get { return request; }
            set { request = value; }
        }

        public ElementSearcher(IList<ConcreteDiagramItem> items)
        {
            this.items = items;
        }

        public SearchResult Search(SearchRequest request)
        {
            searchCursor = 0;
            this.request = request;
            return SearchNext();
        }

        public SearchResult SearchNext()
        {
            // A cursor equal to the count skips the loop and ends the pass below; only a larger
            // value, which can only be set from outside, is reset here.
            if (searchCursor > items.Count)
            {
                searchCursor = 0;
            }

            for (int i = searchCursor; i < items.Count; i++)
            {
                var info = items[i].Search(request);
                if (info.Successful)
                {
                    // Resuming one past the hit keeps the next call from returning the same item
                    // again.
                    searchCursor = i + 1;
                    return new SearchResult(items[i]);
                }
            }

            // After a full pass without a hit, null is returned and the next call starts again at
            // the first item.
            searchCursor = 0;
            return null;
        }

        public SearchResult SearchNext(SearchRequest request)
        {
            if ((this.request != null) && (this.request.Equals(request)))
            {
                return SearchNext();
            }
            else
            {
                return Search(request);
            }
        }
    }
}
