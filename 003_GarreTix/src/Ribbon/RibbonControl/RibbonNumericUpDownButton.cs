/*
 * Identifies which spin button of a numeric ribbon item is involved, if any.
 */
namespace GarreTix.Ribbon.RibbonControl
{
	public enum RibbonNumericUpDownButton
	{
		None,
		Up,
		Down
	}
}
