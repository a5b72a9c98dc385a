/*
 * A ribbon text item that also carries a decimal Value.
 */
using GarreTix.Common;

namespace GarreTix.Ribbon.RibbonControl
{
	public interface IRibbonNumericItem : IRibbonTextItem
	{
		decimal Value { get; set; }
	}
}
