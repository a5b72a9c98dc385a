/*
 * Records one control's state as captured by the layout builder. This includes its starting bounds
 * and parent size, its size limits, dock and anchor, and its font size. It can hold a nested
 * layout for the control's own children. SplitterDistance is filled only for split containers.
 */
using GarreTix.Controls.ImmediateSplitContainerControl;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Localization;
using GarreTix.Controls.CustomTabControl;
using ElleRen.Forms;
using GarreTix.Controls.Base;

namespace GarreTix.Controls.Base.FormLayout
{
    public class ControlLayout
    {
        /// <summary>
        /// Typed as object so it can hold tab pages as well as child controls.
        /// </summary>
        public object TargetControl { get; set; }
        public Rectangle InitialBounds { get; set; }
        public Size InitialParentSize { get; set; }

        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }

        public DockStyle Dock { get; set; }
        public AnchorStyles Anchor { get; set; }

        //For Splitters only...
        public int SplitterDistance { get; set; }
        public int LastDpi { get; set; }
        /// <summary>
        /// Set by the builder to the same bounds as InitialBounds when a child control is captured.
        /// </summary>
        public Rectangle LastCalculatedBounds { get; set; }

        public Layout NestedLayout { get; set; }

        public float FontSize { get; set; }
    }
}
