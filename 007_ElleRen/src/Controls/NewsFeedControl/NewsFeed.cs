using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using ElleRen.Core.WebSite;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace ElleRen.Controls.NewsFeedControl
{
    public class NewsFeed : UserControl
    {
        private Font scaledTitleFont;
        private Font scaledAnnotationFont;
        private Font scaledLinkFont;

        /// <summary>
        /// Text that does not fit ends in an ellipsis. NoClip lets glyphs draw past their layout
        /// rectangle.
        /// </summary>
        private StringFormat sf = new StringFormat() { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoClip };

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<WebArticle> Articles
        {
            get { return articles; }
            set { articles = value; }
        }

        private List<WebArticle> articles = new List<WebArticle>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DisplayedArticle> DisplayedArticles = new List<DisplayedArticle>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DisplayedCount { get; set; } = 1;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font TitleFont { get; set; } = new Font("Segoe UI", 10);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font AnnotationFont { get; set; } = new Font("Segoe UI", 10);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font LinkFont { get; set; } = new Font("Segoe UI", 9);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color TitleColor { get; set; } = Color.DarkBlue;
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color AnnotationColor { get; set; } = Color.FromArgb(40, 40, 40);
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color LinkColor { get; set; } = Color.DodgerBlue;
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string LinkText { get; set; } = "Read more...";
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int MinimumArticleHeight { get; set; } = 100;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DisplayedArticle HoverArticle { get; private set; }

        public NewsFeed()
        {
            InitializeComponent();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyTheme();
            UpdateScale();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // The theme is applied again each time the control is shown, so a style change
                // made while it was hidden takes effect.
                ApplyTheme();
            }
        }

        private void ApplyTheme()
        {
            BackColor = ApplicationRenderer.BasicStyle.PanelBackgroundColor;
            TitleColor = ApplicationRenderer.BasicStyle.PanelHeadingForeColor;
            AnnotationColor = ApplicationRenderer.BasicStyle.PanelAnnotationColor;
            LinkColor = ApplicationRenderer.BasicStyle.PanelLinkColor;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.HighQuality;

            if (DisplayedArticles != null)
            {
                int rounding = ApplicationRenderer.GetStyle(this).DefaultRounding;
                foreach (DisplayedArticle article in DisplayedArticles)
                {
                    // Bounds are grown by Padding, so hover and pressed shading reach into the
                    // space between articles, while hit testing still uses the unpadded Bounds.
                    Rectangle bounds = Rectangle.Round(DrawingUtils.InflateRectangle(article.Bounds, Padding));
                    
                    if (article == HoverArticle)
                    {
                        ApplicationRenderer.GetRenderer(this).DrawListHover(g, bounds);
                    }

                    // Pressed shading shows only while the pointer is still over the article
                    // pressed, so dragging off removes it.
                    if (article == clickedArticle && clickedArticle == HoverArticle)
                    {
                        using (SolidBrush brush = new SolidBrush(Color.DarkGray))
                        {
                            if (rounding == 0)
                                g.FillRectangle(brush, bounds);
                            else
                                DrawingUtils.FillRoundRectangle(g, brush, bounds, rounding);
                        }
                    }

                    // The scaled fonts are only set in UpdateScale, which runs from OnLoad and on
                    // DPI change, so the layout and painting code relies on OnLoad having run
                    // first.
                    g.DrawString(article.Article.Title, scaledTitleFont, new SolidBrush(TitleColor), article.TitleBounds, sf);
                    g.DrawString(article.Article.Annotation, scaledAnnotationFont, new SolidBrush(AnnotationColor), article.AnnotationBounds, sf);
                    g.DrawString(LinkText, scaledLinkFont, new SolidBrush(LinkColor), article.LinkBounds, sf);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A resize can arrive while the control is being torn down. CreateGraphics would fail
            // on a disposed control.
            if (IsDisposed) return;
            UpdateLayout();
            Invalidate();
        }

        public void UpdateLayout()
        {
            if (IsDisposed) return;
            using (Graphics g = CreateGraphics())
            {
                CalculateList(g);
            }
        }

        private void CalculateList(Graphics g)
        {
            if (DisplayedArticles == null) return;

            // The gap between articles equals the total top and bottom padding, 20 px with the
            // default Padding of 10.
            int spacing = Padding.Vertical; //Spacing between articles
            
            int articleX = Padding.Left;     //Starting X of articles
            int articleY = Padding.Top;      //Starting Y of articles
            int articleW = Width - Padding.Horizontal; //The width of articles with padding accounted for

            // Vertical space shared by DisplayedCount articles after the gaps and outer padding,
            // floored at MinimumArticleHeight. With the default 143 px height, padding 10, spacing
            // 20 and three articles: (143 - 40 - 20) / 3 = 27, so 100 is used and the list runs
            // past the bottom. A DisplayedCount of zero throws DivideByZeroException here.
            int articleH = Math.Max((Height - (spacing * (DisplayedCount - 1)) - Padding.Vertical) / DisplayedCount, MinimumArticleHeight);

            // One link height is measured for all entries because LinkText is the same for each.
            int linkH = (int)g.MeasureString(LinkText, scaledLinkFont, articleW).Height + 1;

            foreach (DisplayedArticle article in DisplayedArticles)
            {
                article.Bounds = new Rectangle(articleX, articleY, articleW, articleH);

                SizeF titleSize = g.MeasureString(article.Article.Title, scaledTitleFont, articleW);

                article.TitleBounds = new Rectangle(article.Bounds.X, article.Bounds.Y, article.Bounds.Width, (int)titleSize.Height + 1);
                article.LinkBounds = new Rectangle(article.Bounds.X, article.Bounds.Bottom - linkH, article.Bounds.Width, linkH);

                // The annotation fills what is left between title and link with a 2 px gap on each
                // side. When the title is tall this rectangle can have negative height, and
                // nothing is drawn for it.
                article.AnnotationBounds = Rectangle.FromLTRB(article.Bounds.X, article.TitleBounds.Bottom + 2, article.Bounds.Right, article.LinkBounds.Top - 2);

                articleY += article.Bounds.Height + spacing;
            }
        }

        public void RefreshArticles()
        {
            DisplayedArticles = new List<DisplayedArticle>();

            // Take caps the pinned articles at DisplayedCount, so more pinned articles than slots
            // leaves no room for random ones.
            List<WebArticle> alwaysShownArticles = Articles.Where((x) => x.ShowAlways).Take(DisplayedCount).ToList();
            foreach(WebArticle article in alwaysShownArticles)
                DisplayedArticles.Add(new DisplayedArticle(article));

            // Random articles only fill the slots left after the pinned ones, so pinned articles
            // are always listed first and the total never exceeds DisplayedCount.
            List<WebArticle> newArticles = RandomUtils.GetRandomItems(Articles.Where((x) => !x.ShowAlways).ToList(), DisplayedCount - alwaysShownArticles.Count);
            foreach (WebArticle article in newArticles)
                DisplayedArticles.Add(new DisplayedArticle(article));

            // Bounds are only set by the layout pass, so new entries would sit at empty rectangles
            // until this runs.
            UpdateLayout();
        }

        DisplayedArticle? clickedArticle = null;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The article under the pointer is taken from the last mouse move, not from
            // e.Location.
            clickedArticle = HoverArticle;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HoverArticle = GetDisplayedArticleAt(e.Location);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HoverArticle = null;
            Invalidate();
        }

        private DisplayedArticle? GetDisplayedArticleAt(Point location)
        {
            foreach (DisplayedArticle article in DisplayedArticles)
            {
                if (article.Bounds.Contains(location))
                    return article;
            }

            return null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A click opens the link only when the press and release land on the same article.
            // Pressing on empty space leaves clickedArticle null and opens nothing.
            if (clickedArticle == HoverArticle && clickedArticle != null)
            {
                NetCoreUtils.OpenUrlInBrowser(clickedArticle.Article.Link);
            }
            // The press is cleared on every release, so a later release never reuses an old press.
            clickedArticle = null;
            Invalidate();
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);

            // After a DPI change the fonts are rebuilt from the unscaled designer fonts, so the
            // zoom is never applied twice.
            UpdateScale();
        }
#endif

        /// <summary>
        /// Make sure the fonts match the DPI zoom level
        /// </summary>
        private void UpdateScale()
        {
            float fontZoom = ScalingHelper.GetFontZoom(this);

            scaledAnnotationFont = ScalingHelper.ZoomFont(AnnotationFont, fontZoom);
            scaledLinkFont = ScalingHelper.ZoomFont(LinkFont, fontZoom);
            scaledTitleFont = ScalingHelper.ZoomFont(TitleFont, fontZoom);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            DoubleBuffered = true;
            Name = "NewsFeed";
            Padding = new Padding(10);
            Size = new Size(239, 143);
            ResumeLayout(false);
        }

        #endregion
    }
}
