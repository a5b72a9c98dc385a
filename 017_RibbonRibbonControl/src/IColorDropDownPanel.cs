/*
 * Drop-down panel contract that also exposes a read/write selected Color.
 */
using System.ComponentModel;
using System.Drawing;

namespace Ribbon.RibbonControl
{
    public interface IColorDropDownPanel : IDropDownPanel, IComponent
    {
        Color SelectedColor { get; set; }
    }
}
