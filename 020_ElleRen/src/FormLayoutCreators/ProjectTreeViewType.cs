/*
 * Layouts in which the project tree can be displayed.
 */
namespace ElleRen.FormLayoutCreators
{
    public enum ProjectTreeViewType
    {
        Hierarchical,
        AllEntities,
        DiagramTypes
    }
}
