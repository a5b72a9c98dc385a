/*
 * Declares a class holding only an empty constructor, with no ElementBuilder base.
 */
namespace ElleRen.FastEditor.ElementBuilders;
#pragma warning disable IDE0060 // Remove unused parameter

class RelationshipBuilder
{
    public RelationshipBuilder()
    {
    }
}
#pragma warning restore IDE0060 // Remove unused parameter
