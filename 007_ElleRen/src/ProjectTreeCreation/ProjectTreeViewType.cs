/*
 * Layouts the project tree can use, from hierarchical through to the versioned hierarchical model.
 */
namespace ElleRen.ProjectTreeCreation;

public enum ProjectTreeViewType
{
    Hierarchical,
    AllEntities,
    DiagramTypes,
    HierarchicalModel,
    VersionedHierarchicalModel
}
