using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.LightweightControls;

namespace GarreTix.Ribbon.RibbonControl
{
}
