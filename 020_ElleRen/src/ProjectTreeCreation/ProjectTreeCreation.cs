/*
 * Project tree view types and orderings, both valued explicitly from zero, and predicate delegates
 * for filtering diagrams and model elements.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.ProjectTreeCreation
{
    public enum ProjectTreeViewType
    {
        Hierarchical = 0,
        AllEntities = 1,
        DiagramTypes = 2,
        HierarchicalModel = 3
    }

    public enum ProjectTreeOrderType
    {
        CustomOrder = 0,
        ByName = 1,
        ByCreationDate = 2,
        ByType = 3
    }

    public delegate bool DiagramFilter(Diagram diagram);
    public delegate bool ModelElementFilter(IModelElement element);
}
