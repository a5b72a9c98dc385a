/*
 * Combines the icon and text-with-icon contracts and adds a name.
 */
namespace GarreTix.Common.CommonInterfaces
{
    public interface INamedIconEnumeration
        : IIconEnumeration,
          ITextWithIcon
    {
        string Name { get; }
    }
}
