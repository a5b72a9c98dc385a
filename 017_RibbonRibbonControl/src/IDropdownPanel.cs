/*
 * Component tied to a RibbonDropDownButton and an EnhancedDropDownControl owner, exposing layout
 * and result selection.
 */
using System.ComponentModel;

namespace Ribbon.RibbonControl
{
    public interface IDropDownPanel : IComponent
    {
        RibbonDropDownButton Button { get; set; }

        EnhancedDropDownControl Owner { get; set; }

        void DoLayout();

        void SelectResult(object result);
    }
}
