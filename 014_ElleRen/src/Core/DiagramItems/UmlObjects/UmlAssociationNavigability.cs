/*
 * Three-valued navigability that keeps Unspecified distinct from an explicit Unnavigable.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public enum UmlAssociationNavigability 
    {
        Unspecified,
        Navigable,
        Unnavigable
    }
}
