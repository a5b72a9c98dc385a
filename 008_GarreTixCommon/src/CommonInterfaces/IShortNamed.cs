/*
 * Contract for objects that can report a short name.
 */
namespace GarreTix.Common.CommonInterfaces
{
    public interface IShortNamed
    {
        string GetShortName();
    }
}
