using GarreTix.Ribbon.RibbonControl;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl
{
}
