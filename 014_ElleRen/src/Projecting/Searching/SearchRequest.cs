/*
 * Holds one search text and a flag for each text category, and tests candidate strings against
 * them. Each Evaluate method returns a new successful SearchInfo only when its category flag is
 * on, the candidate is not null and the candidate contains the search text; otherwise it returns
 * the shared SearchInfo.Unsuccessful. Equals and GetHashCode cover the text and all seven flags,
 * so requests with the same settings compare as equal.
 */
using System;
using System.Linq;

namespace ElleRen.Projecting.Searching
{
    public class SearchRequest
    {
        private string searchText;
        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }

        /// <summary>
        /// Every category flag starts true, so a new request searches all categories until a caller
        /// clears some.
        /// </summary>
        private bool searchInNames = true;
        public bool SearchInNames
        {
            get { return searchInNames; }
            set { searchInNames = value; }
        }

        private bool searchInStereotypes = true;
        public bool SearchInStereotypes
        {
            get { return searchInStereotypes; }
            set { searchInStereotypes = value; }
        }

        private bool searchInDocumentation = true;
        public bool SearchInDocumentation
        {
            get { return searchInDocumentation; }
            set { searchInDocumentation = value; }
        }

        private bool searchInAttributes = true;
        public bool SearchInAttributes
        {
            get { return searchInAttributes; }
            set { searchInAttributes = value; }
        }

        private bool searchInOperations = true;
        public bool SearchInOperations
        {
            get { return searchInOperations; }
            set { searchInOperations = value; }
        }

        private bool searchInComments = true;
        public bool SearchInComments
        {
            get { return searchInComments; }
            set { searchInComments = value; }
        }

        private bool searchInOtherTexts = true;
        public bool SearchInOtherTexts
        {
            get { return searchInOtherTexts; }
            set { searchInOtherTexts = value; }
        }

        /// <summary>
        /// The text is stored as given; if it is null, any Evaluate call with its flag on and a
        /// non-null candidate throws from string.Contains, and GetHashCode throws too.
        /// </summary>
        public SearchRequest(string text)
        {
            searchText = text;
        }

        /// <summary>
        /// Matching uses string.Contains, which is ordinal and case-sensitive, so "Order" does not
        /// match "order". An empty search text matches any non-null candidate. A null candidate or
        /// a cleared flag gives SearchInfo.Unsuccessful rather than an exception.
        /// </summary>
        public SearchInfo EvaluateName(string text)
        {
            if ((SearchInNames) && (text != null) && (text.Contains(searchText))) 
                return new SearchInfo (true);                        
            return SearchInfo.Unsuccessful;
 
        }

        /// <summary>
        /// Same rule as EvaluateName, gated by the stereotype flag.
        /// </summary>
        public SearchInfo EvaluateStereotype(string text)
        {
            if ((searchInStereotypes) && (text!=null) && (text.Contains(searchText)))
                return new SearchInfo(true);            
            return SearchInfo.Unsuccessful;
         
        }

        public SearchInfo EvaluateDocumentation(string text)
        {
            if ((searchInDocumentation) && (text != null) && (text.Contains(searchText)))
                return new SearchInfo(true);            
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateAttribute(string text)
        {
            if ((searchInAttributes) && (text != null) && (text.Contains(searchText)))
                return new SearchInfo(true);
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateOperation(string text)
        {
            if ((SearchInOperations)  && (text != null) && (text.Contains(searchText)))
                return new SearchInfo(true);
            return SearchInfo.Unsuccessful;
        }

        public SearchInfo EvaluateComment(string text)
        {
            if ((SearchInComments)  && (text != null) && (text.Contains(searchText)))
                return new SearchInfo(true);
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Catch-all for texts outside the named categories, gated by the other-texts flag.
        /// </summary>
        public SearchInfo EvaluateOther(string text)
        {
            if ((SearchInOtherTexts)  && (text!=null) && (text.Contains(searchText)))
                return new SearchInfo(true);
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// A null or non-SearchRequest argument gives false. The text is compared with string value
        /// equality, so two separately built requests with the same text and flags are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is SearchRequest)) return false;
            SearchRequest r = (SearchRequest)obj;
            if (searchInAttributes != r.searchInAttributes) return false;
            if (searchInComments != r.searchInComments) return false;
            if (searchInDocumentation != r.searchInDocumentation) return false;
            if (searchInNames != r.searchInNames) return false;
            if (searchInOperations != r.searchInOperations) return false;
            if (searchInOtherTexts != r.searchInOtherTexts) return false;
            if (searchInStereotypes != r.searchInStereotypes) return false;
            if (searchText != r.searchText) return false;
            return true;
        }

        /// <summary>
        /// Adds each flag's hash (1 for true, 0 for false) to the text's hash, so the flags
        /// contribute only how many are set. A request with names off and one with comments off
        /// therefore hash alike, and Equals tells them apart. The sum wraps rather than throws in
        /// the default unchecked context. A null text throws here.
        /// </summary>
        public override int GetHashCode()
        {
            int res = 0;
            res += searchInAttributes.GetHashCode();
            res += searchInComments.GetHashCode();
            res += searchInDocumentation.GetHashCode();
            res += searchInNames.GetHashCode();
            res += searchInOperations.GetHashCode();
            res += searchInOtherTexts.GetHashCode();
            res += searchInStereotypes.GetHashCode();
            res += searchText.GetHashCode();
            return res;
        }
    }
}
