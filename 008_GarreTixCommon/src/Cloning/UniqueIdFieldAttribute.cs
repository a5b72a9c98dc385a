/*
 * Marks fields that Cloner sets to a new GUID string in every clone.
 */
namespace GarreTix.Common.Cloning
{
    public class UniqueIdFieldAttribute : Attribute
    {
    }
}
