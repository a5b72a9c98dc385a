/*
 * Field marker that makes Cloner keep only AlwaysClonedElements items in a collection.
 */
namespace GarreTix.Common.Cloning
{
    public class ItemsReferencesCopyAttribute : Attribute
    {
    }
}
