/*
 * Contract for registering and unregistering an EnhancedDropDownControl with an implementer.
 */
namespace Ribbon.RibbonControl
{
    public interface IDropDownRegistrable
    {
        void Register(EnhancedDropDownControl control);

        void Unregister(EnhancedDropDownControl control);
    }
}
