using System.Drawing;
using ElleRen.Core.WebSite;

namespace ElleRen.Controls.NewsFeedControl
{
    /// <summary>An article as the news feed shows it, with the places of its parts.</summary>
    public class DisplayedArticle
    {
        public DisplayedArticle(WebArticle article)
        {
            Article = article;
        }

        public WebArticle Article { get; }

        public Rectangle Bounds { get; set; }

        public Rectangle TitleBounds { get; set; }

        public Rectangle AnnotationBounds { get; set; }

        public Rectangle LinkBounds { get; set; }
    }
}
