/*
 * Adds a name to items that have text and an icon, and one Icon property satisfies both parent
 * interfaces.
 */
namespace ElleRen.Core.CommonInterfaces
{
    public interface INamedIconEnumeration : IIconEnumeration, ITextWithIcon
    {
        string Name { get; }
    }
}
