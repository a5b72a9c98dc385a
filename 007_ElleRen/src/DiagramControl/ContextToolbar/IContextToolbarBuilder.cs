using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl.ContextToolbar;

/// <summary>
/// Builds the context toolbar that the diagram control shows beside the selected element, and
/// keeps it matching the selection.
/// </summary>
public interface IContextToolbarBuilder
{
    ElleRen.ContextToolbar BuildContextToolbar(IConcreteDiagramElement element);

    void UpdateContextToolbar(ElleRen.ContextToolbar contextToolbar);
}
