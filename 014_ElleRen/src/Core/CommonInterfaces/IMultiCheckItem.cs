/*
 * Supplies the display name and tooltip text for an item.
 */
namespace ElleRen.Core.CommonInterfaces
{
    public interface IMultiCheckItem
    {
        string DisplayName { get; }

        string TooltipText { get; }
    }
}
