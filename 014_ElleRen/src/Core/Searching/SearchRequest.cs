using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace ElleRen.Core.Searching
{
    /// <summary>
    /// Holds the user's search options and tests pieces of diagram text against them. Each Evaluate
    /// method checks its own category flag and a non-null text before matching, and returns
    /// SearchInfo.Unsuccessful when any of those fail.
    /// </summary>
    public class SearchRequest
    {
        string searchText;
        /// <summary>
        /// Every category flag starts as true, so a new request searches all kinds of text until
        /// the caller turns some off.
        /// </summary>
        bool searchInRenderedContent = true;
        SearchType searchType;
        SearchPlace where;
        bool matchCase;
        bool matchWholeWord;
        bool searchInNames = true;
        bool searchInCustomIDs = true;
        bool searchInStereotypes = true;
        bool searchInTaggedValues = true;
        bool searchInDocumentation = true;
        bool searchInAttributes = true;
        bool searchInOperations = true;
        bool searchInComments = true;
        bool searchInOtherTexts = true;

        /// <summary>
        /// Initializes a new instance of the SearchRequest class.
        /// </summary>
        /// <param name="text"></param>
        public SearchRequest(string text)
        {
            searchText = text;
        }

        /// <summary>
        /// Gets or sets the text to be searched.
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }

        /// <summary>
        /// Gets or sets whether or not to search the rendered part of the diagram elements.
        /// </summary>
        public bool SearchInRenderedContent
        {
            get { return searchInRenderedContent; }
            set { searchInRenderedContent = value; }
        }

        /// <summary>
        /// Gets or sets the type of search to be performed.
        /// </summary>
        public SearchType SearchType
        {
            get { return searchType; }
            set { searchType = value; }
        }

        /// <summary>
        /// Gets or sets the search filter.
        /// </summary>
        public SearchPlace Where
        {
            get { return where; }
            set { where = value; }
        }

        /// <summary>
        /// Gets or sets whether to match case if any.
        /// </summary>
        public bool MatchCase
        {
            get { return matchCase; }
            set { matchCase = value; }
        }
    
        /// <summary>
        /// Gets or sets whetehr or not to search for only the whole word.
        /// </summary>
        public bool MatchWholeWord
        {
            get { return matchWholeWord; }
            set { matchWholeWord = value; }
        }		

        /// <summary>
        /// Gets or sets the search in names.
        /// </summary>
        public bool SearchInNames
        {
            get { return searchInNames; }
            set { searchInNames = value; }
        }		

        /// <summary>
        /// Gets or sets whether to search in custom IDs.
        /// </summary>
        public bool SearchInCustomIDs
        {
            get { return searchInCustomIDs; }
            set { searchInCustomIDs = value; }
        }
	

        /// <summary>
        /// Gets or sets whether to search in Stereotypes.
        /// </summary>
        public bool SearchInStereotypes
        {
            get { return searchInStereotypes; }
            set { searchInStereotypes = value; }
        }
	

        /// <summary>
        /// Gets or sets whether to search in TaggedValues.
        /// </summary>
        public bool SearchInTaggedValues
        {
            get { return searchInTaggedValues; }
            set { searchInTaggedValues = value; }
        }
	

        /// <summary>
        /// Gets or sets the search in documentation.
        /// </summary>
        public bool SearchInDocumentation
        {
            get { return searchInDocumentation; }
            set { searchInDocumentation = value; }
        }
	

        /// <summary>
        /// Gets or sets whether to search in Attributes.
        /// </summary>
        public bool SearchInAttributes
        {
            get { return searchInAttributes; }
            set { searchInAttributes = value; }
        }
	

        /// <summary>
        /// Gets or sets whether to search in Operations.
        /// </summary>
        public bool SearchInOperations
        {
            get { return searchInOperations; }
            set { searchInOperations = value; }
        }
	

        /// <summary>
        /// Gets or sets whether to search in Comments.
        /// </summary>
        public bool SearchInComments
        {
            get { return searchInComments; }
            set { searchInComments = value; }
        }
	
        /// <summary>
        /// Gets or sets whether to search in other texts.
        /// </summary>
        public bool SearchInOtherTexts
        {
            get { return searchInOtherTexts; }
            set { searchInOtherTexts = value; }
        }

        /// <summary>
        /// Use this to check if the search criteria is present in the specified text.
        /// It will also populate the list of ranges within the text where
        /// the search criteria matches.
        /// </summary>
        /// <param name="text">Text to check for the search criteria.</param>
        /// <param name="ranges">List of search ranges within the text.</param>
        /// <returns>True if match successful, false otherwise.</returns>
        private bool CheckSearchCriteria(string text, out List<FoundRange> ranges)
        {
            // The list is created before the switch, so callers always get a non-null list, even
            // when there is no match or the pattern is invalid.
            ranges = new List<FoundRange>();
            switch (searchType)
            {
                case SearchType.Default:
                    // Whole-word search is only handled for the Default type. RegularExpression
                    // and WildCards ignore matchWholeWord.
                    if (matchWholeWord)
                    {
                        if (matchCase)
                        {
                            // The search text is escaped so that characters such as '.' or '('
                            // match literally. A null search text becomes an empty pattern, and
                            // the pattern then reduces to a single word boundary.
                            string regEx = @"\b" + Regex.Escape(searchText ?? string.Empty) + @"\b";
                            // Matches via the static Regex.Matches, so the pattern is built again
                            // on every call. With IgnoreCase off, matching is ordinal on case.
                            MatchCollection matches = Regex.Matches(text, regEx);
                            foreach (Match match in matches)
                            {
                                ranges.Add(new FoundRange(match.Index, match.Length));
                            }
                            // Reading Count forces the whole collection to be evaluated. The
                            // ranges above were already filled by the enumeration, so the two
                            // agree.
                            return matches.Count > 0;
                        }
                        else
                        {
                            string regEx = @"\b" + Regex.Escape(searchText ?? string.Empty) + @"\b";
                            MatchCollection matches = Regex.Matches(text, regEx, RegexOptions.IgnoreCase);
                            foreach (Match match in matches)
                            {
                                ranges.Add(new FoundRange(match.Index, match.Length));
                            }
                            return matches.Count > 0;
                        }
                    }
                    else
                    {
                        if (matchCase)
                        {
                            // Starts at -1 so the first IndexOf begins at index 0. Each later
                            // search begins one character after the previous hit, so overlapping
                            // hits are all reported: "aa" in "aaa" gives (0,2) and (1,2).
                            int start = -1;
                            do
                            {
                                // Stops before IndexOf is called with a start index equal to the
                                // text length. An empty text therefore gives no ranges.
                                if (start + 1 >= text.Length)
                                {
                                    break;
                                }
                                // Uses the culture-sensitive IndexOf(string, int) overload. A null
                                // searchText throws here, because this branch has no null guard.
                                start = text.IndexOf(searchText, start + 1);
                                if (start == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    // The range length is the search text's length, which assumes
                                    // the match has exactly that many characters.
                                    ranges.Add(new FoundRange(start, searchText.Length));
                                }
                            }
                            while (start >= 0);

                            return ranges.Count > 0;
                        }
                        else
                        {
                            // Case-insensitive plain search lowers both strings and then searches
                            // ordinally in the same way. Offsets are taken from the lowered copy
                            // of the text, so they map back to the original only when lowering
                            // keeps the length the same.
                            string[] searchTerms = new string[] { searchText.ToLower() };
                            text = text.ToLower();
                            foreach (string searchTerm in searchTerms)
                            {
                                int start = -1;
                                do
                                {
                                    if (start + 1 >= text.Length)
                                    {
                                        break;
                                    }

                                    start = text.IndexOf(searchTerm, start + 1);

                                    if (start == -1)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        ranges.Add(new FoundRange(start, searchTerm.Length));
                                    }
                                }
                                while (start >= 0);
                            }
                            // There is only one search term, so this is true as soon as one range
                            // exists.
                            return ranges.Count >= searchTerms.Length;
                        }
                    }
                // A pattern that fails to parse makes the Regex constructor throw. The catch below
                // turns that into "no match", and ranges stays empty.
                case SearchType.RegularExpression:
                    try
                    {
                        if (matchCase)
                        {
                            // The user's text is used as a raw regular expression, with no
                            // escaping.
                            Regex regEx = new Regex(searchText);
                            MatchCollection matches = regEx.Matches(text);
                            foreach (Match match in matches)
                            {
                                ranges.Add(new FoundRange(match.Index, match.Length));
                            }
                            return matches.Count > 0;
                        }
                        else
                        {
                            Regex regEx = new Regex(searchText, RegexOptions.IgnoreCase);
                            MatchCollection matches = regEx.Matches(text);
                            foreach (Match match in matches)
                            {
                                ranges.Add(new FoundRange(match.Index, match.Length));
                            }
                            return matches.Count > 0;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                // Wildcard patterns are anchored at both ends by WildcardSearch, so the whole text
                // must match. The result is at most one range, covering the full text.
                case SearchType.WildCards:
                    if (matchCase)
                    {
                        WildcardSearch regEx = new WildcardSearch(searchText);
                        MatchCollection matches = regEx.Matches(text);
                        foreach (Match match in matches)
                        {
                            ranges.Add(new FoundRange(match.Index, match.Length));
                        }
                        return matches.Count > 0;
                    }
                    else
                    {
                        WildcardSearch regEx = new WildcardSearch(searchText, RegexOptions.IgnoreCase);
                        MatchCollection matches = regEx.Matches(text);
                        foreach (Match match in matches)
                        {
                            ranges.Add(new FoundRange(match.Index, match.Length));
                        }
                        return matches.Count > 0;
                    }
            }
            // Reached only for a SearchType value that none of the cases above handles.
            return false;
        }

        /// <summary>
        /// Evaluate diagram element name parts.
        /// </summary>
        /// <param name="parentDiagramElement">Diagram element where this name is placed.</param>
        /// <param name="text">Text to evaluate for matches.</param>
        /// <returns>True if match successful, false otherwise.</returns>
        public SearchInfo EvaluateName(IConcreteDiagramElement parentDiagramElement, string text)
        {
            List<FoundRange> ranges;
            // The null check on text comes before CheckSearchCriteria, which does not accept null
            // text.
            if (searchInNames && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.Name, null, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate custom ID parts.
        /// </summary>
        /// <param name="parentDiagramElement">Diagram element where this item is placed.</param>
        /// <param name="text">The text to evaluate for the search text.</param>
        /// <returns>True if match, false otherwise.</returns>
        public SearchInfo EvaluateCustomID(IConcreteDiagramElement parentDiagramElement, string text)
        {
            List<FoundRange> ranges;
            if (searchInCustomIDs && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.CustomID, null, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate stereotype parts.
        /// </summary>
        /// <param name="parentDiagramElement">Diagram element where this item is placed.</param>
        /// <param name="stereotype">Stereotype to evaluate.</param>
        public SearchInfo EvaluateStereotype(IConcreteDiagramElement parentDiagramElement, Stereotype stereotype)
        {
            List<FoundRange> ranges;
            // Searches the stereotype's Name. The stereotype object itself is passed on as the
            // owner, so a selected result can reach it.
            if (searchInStereotypes && stereotype != null && CheckSearchCriteria(stereotype.Name, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.Stereotype, stereotype, stereotype.Name, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the documentations for a documentable.
        /// </summary>
        /// <param name="parentDiagramElement"></param>
        /// <param name="documentable"></param>
        /// <returns></returns>
        public SearchInfo EvaluateDocumentableDocumentation(IConcreteDiagramElement parentDiagramElement, IDocumentable documentable)
        {
            // Collects the hits from every documentation entry into one SearchInfo. It stays
            // unsuccessful when nothing matches or when documentation search is off.
            SearchInfo searchInfo = new SearchInfo(false);
            if (!searchInDocumentation) return searchInfo;
            // A null Documentations collection yields an empty result. A null documentable is not
            // guarded, and dereferencing it throws.
            if (documentable.Documentations != null)
            {
                foreach (ItemDocumentation itemDocumentation in documentable.Documentations)
                {
                    searchInfo.Add(EvaluateDocumentation(parentDiagramElement, itemDocumentation, itemDocumentation.Documentation.NativeText));
                }
            }
            return searchInfo;
        }

        /// <summary>
        /// Evaluate the "Tagged Value Name" part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element where the item to evalaute is placed.</param>
        /// <param name="taggedValue">Tagged value whose name will be evalauted.</param>
        /// <returns></returns>
        public SearchInfo EvaluateTaggedValueName(IConcreteDiagramElement parentDiagramElement, TaggedValue taggedValue)
        {
            List<FoundRange> ranges;
            // taggedValue must not be null. Only its Name is checked for null.
            if (searchInTaggedValues && taggedValue.Name != null && CheckSearchCriteria(taggedValue.Name, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.TaggedValueName, taggedValue, taggedValue.Name, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the "Tagged Value Value" part.
        /// </summary>
        /// <param name="parentDiagramElement"></param>
        /// <param name="taggedValue"></param>
        public SearchInfo EvaluateTaggedValueValue(IConcreteDiagramElement parentDiagramElement, TaggedValue taggedValue)
        {
            List<FoundRange> ranges;
            if (searchInTaggedValues && taggedValue.Text != null && CheckSearchCriteria(taggedValue.Text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.TaggedValueValue, taggedValue, taggedValue.Text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Check the documentation.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element where the documentation is located.</param>
        /// <param name="owner">Owner of the documentation whose parent's data will be needed when the item
        /// is selected.</param>
        /// <param name="text">Text to be searched.</param>
        /// <returns>SearchInfo result.</returns>
        public SearchInfo EvaluateDocumentation(IConcreteDiagramElement parentDiagramElement, object owner, string text)
        {
            List<FoundRange> ranges;
            if (searchInDocumentation && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.Documentation, owner, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the "Attribute Name" part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element where the item to be evaluated is located.</param>
        /// <param name="attribute">Attribute to be evaluated.</param>
        /// <returns></returns>
        public SearchInfo EvaluateAttributeName(IConcreteDiagramElement parentDiagramElement, object attribute, string text)
        {
            List<FoundRange> ranges;
            if (searchInAttributes && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.AttributeName, attribute, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the "Attribute Type" part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element where the attribute being evaluated is located.</param>
        /// <param name="attribute">The attribute being evaluated.</param>
        /// <returns></returns>
        public SearchInfo EvaluateAttributeType(IConcreteDiagramElement parentDiagramElement, object attribute, string text)
        {
            List<FoundRange> ranges;
            if (searchInAttributes && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.AttributeType, attribute, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the "Attribute Default Value" part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element where the attribute being evaluated is located.</param>
        /// <param name="attribute">The attribute being evaluated.</param>
        /// <returns></returns>
        public SearchInfo EvaluateAttributeDefaultValue(IConcreteDiagramElement parentDiagramElement, object attribute, string text)
        {
            List<FoundRange> ranges;
            if (searchInAttributes && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.AttributeDefaultValue, attribute, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate another attribute part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element where the attribute being evaluated is located.</param>
        /// <param name="attribute">The attribute being evaluated.</param>
        /// <returns></returns>
        public SearchInfo EvaluateAttributeOther(IConcreteDiagramElement parentDiagramElement, object attribute, string text, PartType searchKey)
        {
            // Shares the attributes flag, but the caller chooses the PartType recorded in the
            // result.
            List<FoundRange> ranges;
            if (searchInAttributes && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, searchKey, attribute, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the "Constraint" part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element where the item to be evaluated is located.</param>
        /// <param name="constraint">Constraint.</param>
        /// <returns></returns>
        public SearchInfo EvaluateConstraint(IConcreteDiagramElement parentDiagramElement, object constraint, string text)
        {
            List<FoundRange> ranges;
            // Constraints are controlled by the "other texts" flag and reported as PartType.Rule.
            if (searchInOtherTexts && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.Rule, constraint, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the "Constraint Name" part.
        /// </summary>
        /// <param name="parentDiagramElement"></param>
        /// <param name="constraint"></param>
        /// <returns></returns>
        public SearchInfo EvaluateConstraintName(IConcreteDiagramElement parentDiagramElement, object constraint, string text)
        {
            List<FoundRange> ranges;
            if (searchInOtherTexts && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.RuleName, constraint, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the operation name part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element that is the parent of the operation.</param>
        /// <param name="operation">The operation.</param>
        public SearchInfo EvaluateOperationName(IConcreteDiagramElement parentDiagramElement, object operation, string text)
        {
            List<FoundRange> ranges;
            if (searchInOperations && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.OperationName, operation, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the operation return type part.
        /// </summary>
        /// <param name="parentDiagramElement">The diagram element that is the parent of the operation.</param>
        /// <param name="operation">The operation.</param>
        /// <returns></returns>
        public SearchInfo EvaluateOperationReturnType(IConcreteDiagramElement parentDiagramElement, object operation, string text)
        {
            List<FoundRange> ranges;
            if (searchInOperations && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.OperationReturnType, operation, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the Operation parameter name part.
        /// </summary>
        /// <param name="parentDiagramElement"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public SearchInfo EvaluateOperationParamName(IConcreteDiagramElement parentDiagramElement, object parameter, string text)
        {
            List<FoundRange> ranges;
            if (searchInOperations && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.OperationParameterName, parameter, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate the Operation parameter type part.
        /// </summary>
        /// <param name="parentDiagramElement"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public SearchInfo EvaluateOperationParamType(IConcreteDiagramElement parentDiagramElement, object parameter, string text)
        {
            List<FoundRange> ranges;
            if (searchInOperations && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.OperationParameterType, parameter, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate comment parts.
        /// </summary>
        /// <param name="parentDiagramElement">Diagram element where this item is placed.</param>
        /// <param name="text">The text to evaluate for the search text.</param>
        /// <returns>True if match, false otherwise.</returns>
        public SearchInfo EvaluateComment(IConcreteDiagramElement parentDiagramElement, string text)
        {
            List<FoundRange> ranges;
            if (searchInComments && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.Comment, null, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate others.
        /// </summary>
        /// <param name="parentDiagramElement">Diagram element where this item is placed.</param>
        /// <param name="text">The text to evaluate for the search text.</param>
        /// <returns>True if match, false otherwise.</returns>
        public SearchInfo EvaluateOther(IConcreteDiagramElement parentDiagramElement, object partObject, string text, PartType searchKey)
        {
            List<FoundRange> ranges;
            if (searchInOtherTexts && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, searchKey, partObject, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// See documentation of base class or interface to learn more.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality compares only the category flags listed below and the search text.
            // searchType, matchCase, matchWholeWord, custom IDs, tagged values and rendered
            // content are ignored, so two requests that differ only in those count as equal.
            SearchRequest request = obj as SearchRequest;
            if (request != null)
            {
                if (searchInAttributes != request.searchInAttributes) return false;
                if (searchInComments != request.searchInComments) return false;
                if (searchInDocumentation != request.searchInDocumentation) return false;
                if (searchInNames != request.searchInNames) return false;
                if (searchInOperations != request.searchInOperations) return false;
                if (searchInOtherTexts != request.searchInOtherTexts) return false;
                if (searchInStereotypes != request.searchInStereotypes) return false;
                if (searchText != request.searchText) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// See documentation of base class or interface to learn more.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses the same fields as Equals, so equal requests hash alike. searchText.GetHashCode
            // throws when the search text is null.
            return 0 + searchInAttributes.GetHashCode() + searchInComments.GetHashCode() +
                searchInDocumentation.GetHashCode() + searchInNames.GetHashCode() + searchInOperations.GetHashCode() +
                searchInOtherTexts.GetHashCode() + searchInStereotypes.GetHashCode() + searchText.GetHashCode();
        }

        /// <summary>
        /// Evaluate attribute part.
        /// </summary>
        /// <param name="parentDiagramElement">Diagram element where this item is placed.</param>
        /// <param name="attribute">The attribute to evaluate.</param>
        /// <param name="text">The text to evaluate for the search text.</param>
        /// <returns>True if match, false otherwise.</returns>
        public SearchInfo EvaluateAttribute(IConcreteDiagramElement parentDiagramElement, object attribute, string text)
        {
            List<FoundRange> ranges;
            if (searchInAttributes && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.Attribute, attribute, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

        /// <summary>
        /// Evaluate operation part.
        /// </summary>
        /// <param name="parentDiagramElement">Diagram element where this item is placed.</param>
        /// <param name="operation">The operation to evaluate.</param>
        /// <param name="text">The text to evaluate for the search text.</param>
        /// <returns>True if match, false otherwise.</returns>
        public SearchInfo EvaluateOperation(IConcreteDiagramElement parentDiagramElement, object operation, string text)
        {
            List<FoundRange> ranges;
            if (searchInOperations && text != null && CheckSearchCriteria(text, out ranges))
            {
                return new SearchInfo(true, parentDiagramElement, PartType.Operation, operation, text, ranges);
            }
            return SearchInfo.Unsuccessful;
        }

    }

}
