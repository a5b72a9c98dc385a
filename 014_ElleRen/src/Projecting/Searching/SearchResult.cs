/*
 * Holds one diagram item found by a search, set at construction and replaceable through FoundItem.
 */
using ElleRen.DiagramItems;
using ElleRen.Projecting;

namespace ElleRen.Projecting.Searching
{
    public class SearchResult
    {
        private ConcreteDiagramItem foundItem;

        public ConcreteDiagramItem FoundItem
        {
            get { return foundItem; }
            set { foundItem = value; }
        }

        public SearchResult(ConcreteDiagramItem foundItem)
        {
            this.foundItem = foundItem;
        }
    }
}
