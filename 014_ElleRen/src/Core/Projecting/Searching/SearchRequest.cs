using ElleRen.Projecting.Searching;

namespace ElleRen.Core.Projecting.Searching {

    /// <summary>
    /// Encapsulates a general search request.
    /// Exposes handling methods for each of the model elements.
    /// </summary>
    public class SearchRequest {

        // Search
        private string searchText;
        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        /// <value>The search text.</value>
        public string SearchText {
            get { return searchText; }
            set { searchText = value; }
        }

        private bool searchInNames = true;
        /// <summary>
        /// Gets or sets a value indicating whether to search in names.
        /// </summary>
        /// <value><c>true</c> if we should search in names; otherwise, <c>false</c>.</value>
        public bool SearchInNames {
            get { return searchInNames; }
            set { searchInNames = value; }
        }

        private bool searchInStereotypes = true;
        /// <summary>
        /// Gets or sets a value indicating whether to search in stereotypes.
        /// </summary>
        /// <value><c>true</c> if we should search in stereotypes; otherwise, <c>false</c>.</value>
        public bool SearchInStereotypes {
            get { return searchInStereotypes; }
            set { searchInStereotypes = value; }
        }

        private bool searchInDocumentation = true;
        /// <summary>
        /// Gets or sets a value indicating whether we should search in documentation.
        /// </summary>
        /// <value><c>true</c> if we should search in documentation; otherwise, <c>false</c>.</value>
        public bool SearchInDocumentation {
            get { return searchInDocumentation; }
            set { searchInDocumentation = value; }
        }

        private bool searchInAttributes = true;
        /// <summary>
        /// Gets or sets a value indicating whether to search in attributes.
        /// </summary>
        /// <value><c>true</c> if we should search in attributes; otherwise, <c>false</c>.</value>
        public bool SearchInAttributes {
            get { return searchInAttributes; }
            set { searchInAttributes = value; }
        }

        private bool searchInOperations = true;
        /// <summary>
        /// Gets or sets a value indicating whether we should search in operations.
        /// </summary>
        /// <value><c>true</c> if we should search in operations; otherwise, <c>false</c>.</value>
        public bool SearchInOperations {
            get { return searchInOperations; }
            set { searchInOperations = value; }
        }

        private bool searchInComments = true;
        /// <summary>
        /// Gets or sets a value indicating whether we should search in comments.
        /// </summary>
        /// <value><c>true</c> if we should search in comments; otherwise, <c>false</c>.</value>
        public bool SearchInComments {
            get { return searchInComments; }
            set { searchInComments = value; }
        }

        private bool searchInOtherTexts = true;
        /// <summary>
        /// Gets or sets a value indicating whether we should search in other texts.
        /// </summary>
        /// <value><c>true</c> if we should search in other texts; otherwise, <c>false</c>.</value>
        public bool SearchInOtherTexts {
            get { return searchInOtherTexts; }
            set { searchInOtherTexts = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchRequest"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        public SearchRequest(string text)
        {
            this.searchText = text;
        }

        /// <summary>
        /// Matching is a case-sensitive ordinal substring test. An empty searchText matches any
        /// non-null text, and a null text never matches. The same rules apply to all Evaluate
        /// methods below.
        /// </summary>
        public SearchInfo EvaluateName(string text) {
            if (searchInNames && text != null && text.Contains(searchText)) {
                return new SearchInfo(true);
            }
            // Only a disabled field or a failed match returns Unsuccessful. A success is always a
            // new SearchInfo(true).
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateStereotype(string text) {
            if (searchInStereotypes && text != null && text.Contains(searchText)) {
                return new SearchInfo(true);
            }
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateDocumentation(string text) {
            if (searchInDocumentation && text != null && text.Contains(searchText)) {
                return new SearchInfo(true);
            }
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateAttribute(string text) {
            if (searchInAttributes && text != null && text.Contains(searchText)) {
                return new SearchInfo(true);
            }
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateOperation(string text) {
            if (searchInOperations && text != null && text.Contains(searchText)) {
                return new SearchInfo(true);
            }
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateComment(string text) {
            if (searchInComments && text != null && text.Contains(searchText)) {
                return new SearchInfo(true);
            }
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateOther(string text) {
            if (searchInOtherTexts && text != null && text.Contains(searchText)) {
                return new SearchInfo(true);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Value equality over the text and all seven flags. ElementSearcher relies on it to tell
        /// "find next" apart from a new search, so a new flag must be added both here and in
        /// GetHashCode.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is SearchRequest)) {
                return false;
            }

            SearchRequest sr = (SearchRequest)obj;
            if (searchInAttributes != sr.searchInAttributes) {
                return false;
            }
            if (searchInComments != sr.searchInComments) {
                return false;
            }
            if (searchInDocumentation != sr.searchInDocumentation) {
                return false;
            }
            if (searchInNames != sr.searchInNames) {
                return false;
            }
            if (searchInOperations != sr.searchInOperations) {
                return false;
            }
            if (searchInOtherTexts != sr.searchInOtherTexts) {
                return false;
            }
            if (searchInStereotypes != sr.searchInStereotypes) {
                return false;
            }
            if (searchText != sr.searchText) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sums the hashes of every field compared in Equals. Equal flag sets with equal text
        /// therefore hash alike.
        /// </summary>
        public override int GetHashCode() {
            int hash = 0;
            hash += searchInAttributes.GetHashCode();
            hash += searchInComments.GetHashCode();
            hash += searchInDocumentation.GetHashCode();
            hash += searchInNames.GetHashCode();
            hash += searchInOperations.GetHashCode();
            hash += searchInOtherTexts.GetHashCode();
            hash += searchInStereotypes.GetHashCode();
            hash += searchText.GetHashCode();
            return hash;
        }
    }
}
