/*
 * A layout with no arrangement rule of its own, used for every container that is not a
 * FlowLayoutPanel.
 */
using System.Windows.Forms;
using GarreTix.Controls.ImmediateSplitContainerControl;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Controls.Base;

namespace GarreTix.Controls.Base.FormLayout
{
    public class FreeLayout : Layout
    {
    }
}
