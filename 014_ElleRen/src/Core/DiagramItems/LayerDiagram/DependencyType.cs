/*
 * Dependency kinds in a layer diagram. Unspecified is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.LayerDiagram
{
    public enum DependencyType
    {
        Unspecified,
        Directional,
        Bidirectional
    }
}
