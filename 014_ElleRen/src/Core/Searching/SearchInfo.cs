/*
 * Collects the parts matched while searching, together with whether anything matched. Results from
 * separate searches are merged by Add, which appends their found parts and marks the receiver
 * successful once any merged result is.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Searching
{
    public class SearchInfo
    {
        private bool successful;
        private List<FoundPart> found = new List<FoundPart>();

        /// <summary>
        /// Creates a fresh instance on each read, so adding to one unsuccessful result never
        /// affects another.
        /// </summary>
        public static SearchInfo Unsuccessful
        {
            get
            {
                return new SearchInfo(false);
            }
        }

        public bool Successful
        {
            get { return successful; }
            private set { successful = value; }
        }

        public List<FoundPart> Found
        {
            get { return found; }
        }

        public SearchInfo(bool successful)
        {
            this.successful = successful;
        }

        /// <summary>
        /// Records exactly one found part built from the given element, part type, object, text and
        /// ranges.
        /// </summary>
        public SearchInfo(bool successful, IConcreteDiagramElement parentDiagramElement, PartType key, object partObject, string value, List<FoundRange> ranges)
        {
            this.successful = successful;
            found.Add(new FoundPart(parentDiagramElement, key,partObject, value, ranges));
        }

        /// <summary>
        /// Adding an instance to itself returns early, which avoids appending to the list while
        /// enumerating it. Success accumulates as a logical OR. The return value is the argument,
        /// not the receiver.
        /// </summary>
        public SearchInfo Add(SearchInfo searchInfo)
        {
            if (searchInfo == this)
                return this;
            foreach (FoundPart foundPart in searchInfo.found)
                found.Add(foundPart);
            if (!successful)
                successful = searchInfo.successful;
            return searchInfo;
        }
    }
}
