/*
 * Diagram view modes. FitViewToHighlightedElements is an alias with the same value 1 as
 * FitViewToSelection, so the two compare equal.
 */
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.Labels;

namespace ElleRen.Core.DiagramItems.Presentation
{
    public enum DiagramViewType
    {
        AbsoluteBounds,
        FitViewToSelection,
        FitViewToHighlightedElements = FitViewToSelection
    }
}
