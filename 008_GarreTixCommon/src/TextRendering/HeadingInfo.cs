/*
 * Holds one heading entry: its number string, its text, the page it falls on and an optional
 * bookmark id. Every field can be changed after construction.
 */
namespace GarreTix.Common.TextRendering
{
    public class HeadingInfo
    {
        private string number;
        private string text;
        private int pageNumber;
        private string bookmarkId;

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public int PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }

        public string BookmarkId
        {
            get { return bookmarkId; }
            set { bookmarkId = value; }
        }

        /// <summary>
        /// bookmarkId may be null and is stored as given.
        /// </summary>
        public HeadingInfo(string number, string text, int pageNumber, string? bookmarkId)
        {
            this.number = number;
            this.text = text;
            this.pageNumber = pageNumber;
            this.bookmarkId = bookmarkId;
        }
    }
}
