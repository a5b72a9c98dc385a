using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Presentation
{
    /// <summary>
    /// A view of a diagram shown in a presentation: the diagram, the area shown and the elements highlighted.
    /// </summary>
    public class DiagramViewDefinition
    {
        public DiagramViewDefinition(Project project)
        {
            Project = project;
        }

        public Project Project { get; }

        public Diagram Diagram { get; set; }

        public DiagramViewType Type { get; set; }

        /// <summary>
        /// The diagram area that was shown when the view was picked.
        /// </summary>
        public Rectangle ViewBounds { get; set; }

        public List<IConcreteDiagramElement> HighlightedElements { get; set; } = new List<IConcreteDiagramElement>();

        /// <summary>
        /// The area to show: the stored bounds, or for a view fitted to the highlighted elements the bounds around
        /// them (the stored bounds when none is highlighted). Empty when nothing was stored.
        /// </summary>
        public Rectangle GetDiagramViewBounds()
        {
            if (Type == DiagramViewType.FitViewToHighlightedElements && HighlightedElements.Count > 0)
            {
                RectangleF bounds = HighlightedElements[0].Bounds;
                foreach (IConcreteDiagramElement element in HighlightedElements)
                    bounds = RectangleF.Union(bounds, element.Bounds);
                return Rectangle.Round(bounds);
            }
            return ViewBounds;
        }
    }
}
