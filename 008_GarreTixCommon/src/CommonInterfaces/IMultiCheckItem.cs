/*
 * Contract for items supplying a display name and tooltip text.
 */
namespace GarreTix.Common.CommonInterfaces
{
    public interface IMultiCheckItem
    {
        string DisplayName { get; }
        string TooltipText { get; }
    }
}
