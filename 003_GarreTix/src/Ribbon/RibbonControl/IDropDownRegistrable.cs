/*
 * Receives EnhancedDropDownControl instances to register and later unregister.
 */
namespace GarreTix.Ribbon.RibbonControl
{
	public interface IDropDownRegistrable
	{
		void Register(EnhancedDropDownControl control);
		void Unregister(EnhancedDropDownControl control);
	}
}
