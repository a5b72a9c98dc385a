/*
 * Marks fields Cloner fills with an existing clone or leaves null, with an optional group name.
 */
namespace GarreTix.Common.Cloning
{
    public class NonClonableAttribute(string? cloneGroupName = null)
        : Attribute
    {
        public string? CloneGroupName { get; set; } = cloneGroupName;
    }
}
