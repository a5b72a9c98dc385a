using ElleRen.Core.Projecting;

namespace ElleRen.Core.Searching
{
    /// <summary>
    /// Describes a single matching item found in a search operation.
    /// </summary>
    public class SearchResult
    {
        IConcreteDiagramElement foundElement;
        FoundPart foundPart;
        int startTextIndex;
        int textLength;

        /// <summary>
        /// Gets the concrete diagram element which contains the match.
        /// </summary>
        public IConcreteDiagramElement FoundElement
        {
            get { return foundElement; }
            set { foundElement = value; }
        }

        /// <summary>
        /// Gets the part of the found diagram element that contains the match.
        /// </summary>
        public FoundPart FoundPart
        {
            // FoundPart is set only by the constructor and cannot be changed later.
            get { return foundPart; }
        }

        /// <summary>
        /// Gets the starting point of the text within the FoundPart that
        /// contains the matching text.
        /// </summary>
        public int StartTextIndex
        {
            get { return startTextIndex; }
            set { startTextIndex = value; }
        }

        /// <summary>
        /// Gets the length of the matching text within the FoundPart.
        /// </summary>
        public int TextLength
        {
            get { return textLength; }
            set { textLength = value; }
        }

        /// <summary>
        /// Initializes a new instance of the SearchResult class.
        /// </summary>
        /// <param name="foundElement">The diagram element that was found matching the search criteria.</param>
        /// <param name="foundPartType">Part within the element where a match was found.</param>
        /// <param name="startTextIndex">Starting point where the matching text was found.</param>
        /// <param name="textLength">Total length of the matching text.</param>
        public SearchResult(IConcreteDiagramElement foundElement, FoundPart foundPartType, int startTextIndex, int textLength)
        {
            this.foundElement = foundElement;
            this.foundPart = foundPartType;
            this.startTextIndex = startTextIndex;
            this.textLength = textLength;
        }
    }

}
