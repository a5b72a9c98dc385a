/*
 * Lays out and draws the sections of a project documentation onto a Graphics. Each Render first
 * measures every item of every section, caching item rectangles and the union of each section's
 * items, and then draws each item in its cached rectangle at the set Dpi. The two dictionaries are
 * shared state between the measuring and drawing passes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Rendering
{
    class DocumentationRenderer
    {
        private ProjectDocumentation documentation;
        public ProjectDocumentation Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        public int Dpi { get; set; } = 96;

        /// <summary>
        /// Keyed by item and section instance; filled only by CalculateBounds and cleared at the
        /// start of each pass.
        /// </summary>
        private Dictionary<DocumentationItem, RectangleF> itemsBounds = new Dictionary<DocumentationItem, RectangleF>();
        private Dictionary<Section, RectangleF> sectionsBounds = new Dictionary<Section, RectangleF>();

        private Point offset = new Point(0, 0);
        public Point Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        private double zoom = 1;
        public double Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }

        public DocumentationRenderer(ProjectDocumentation documentation, int dpi)
        {
            this.documentation = documentation;
            Dpi = dpi;
        }

        /// <summary>
        /// Bounds are recomputed on every call, so changes to items since the last render are
        /// picked up.
        /// </summary>
        public void Render(Graphics g)
        {
            CalculateBounds(g);
            foreach (Section section in documentation.Sections)
            {
                RenderSection(g, section);
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the same section, or the same item, occurs twice in the
        /// documentation.
        /// </summary>
        private void CalculateBounds(Graphics g)
        {
            itemsBounds.Clear();
            sectionsBounds.Clear();
            foreach (Section section in documentation.Sections)
            {
                sectionsBounds.Add(section, CalculateSectionBounds(g, section));
            }
        }

        /// <summary>
        /// Starts from an empty rectangle and unions in each item's measured bounds, recording each
        /// item's rectangle along the way.
        /// </summary>
        private RectangleF CalculateSectionBounds(Graphics g, Section section)
        {
            RectangleF sectionBounds = RectangleF.Empty;
            foreach (DocumentationItem item in section.Items)
            {
                RectangleF itemBounds = item.CalculateBounds(g);
                sectionBounds = RectangleF.Union(sectionBounds, itemBounds);
                itemsBounds.Add(item, itemBounds);
            }
            return sectionBounds;
        }

        /// <summary>
        /// Public, but it reads the caches built by Render; a section or item not measured in the
        /// latest pass throws KeyNotFoundException.
        /// </summary>
        public void RenderSection(Graphics g, Section section)
        {
            RectangleF sectionBounds = sectionsBounds[section];
            foreach (DocumentationItem item in section.Items)
            {
                RectangleF itemBounds = itemsBounds[item];
                item.Draw(g, itemBounds, Dpi);
            }
        }
    }
}
