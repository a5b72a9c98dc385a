/*
 * Marks object fields that Cloner points at an existing clone instead of cloning them.
 */
namespace GarreTix.Common.Cloning
{
    public class OnlyReferenceCopyAttribute : Attribute
    {
    }
}
