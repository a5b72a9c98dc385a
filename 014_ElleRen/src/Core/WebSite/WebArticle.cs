namespace ElleRen.Core.WebSite
{
    /// <summary>An article of the news feed: its title, annotation and link; one shown always is pinned.</summary>
    public class WebArticle
    {
        public string Title { get; set; }

        public string Annotation { get; set; }

        public string Link { get; set; }

        public bool ShowAlways { get; set; }
    }
}
