/*
 * Three relation tool modes: automatic, element-to-element or path-defining.
 */
namespace ElleRen.DiagramTools.Base
{
    public enum RelationToolMode
    {
        Automatic,
        ElementToElement,
        PathDefining
    }
}
