/*
 * Kinds of project items: the project, a model, a diagram, an element or a diagram type.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum ProjectItemType
{
    Project,
    Model,
    Diagram,
    Element,
    DiagramType
}
