/*
 * Text item that also exposes a read/write decimal Value.
 */
namespace Ribbon.RibbonControl
{
    public interface IRibbonNumericItem : IRibbonTextItem
    {
        decimal Value { get; set; }
    }
}
