/*
 * Carries whether a search matched; the shared Unsuccessful instance stands for every failed
 * match, and Successful cannot be changed from outside the class.
 */
namespace ElleRen.Projecting.Searching
{
    public class SearchInfo
    {
        public SearchInfo(bool successful)
        {
            this.successful = successful;
        }

        public static readonly SearchInfo Unsuccessful = new SearchInfo(false);

        private bool successful;

        public bool Successful
        {
            get { return successful; }
            private set { successful = value; }
        }
    }
}
