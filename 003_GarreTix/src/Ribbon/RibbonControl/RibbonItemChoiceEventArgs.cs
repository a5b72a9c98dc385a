/*
 * Pairs a ribbon item with the choice made on it for event handlers.
 */
namespace GarreTix.Ribbon.RibbonControl;

public class RibbonItemChoiceEventArgs(RibbonItem item, object choice) : EventArgs
{
    public RibbonItem Item { get; } = item;
    public object Choice { get; } = choice;
}
