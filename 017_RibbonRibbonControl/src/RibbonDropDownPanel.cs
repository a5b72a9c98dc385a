/*
 * Base panel for an EnhancedDropDownControl opened by a RibbonDropDownButton; subclasses override
 * DoLayout and call SelectResult to return a value.
 */
using System.Windows.Forms;

namespace Ribbon.RibbonControl
{
    public partial class RibbonDropDownPanel : UserControl, IDropDownPanel
    {
        public RibbonDropDownButton Button { get; set; }

        public EnhancedDropDownControl Owner { get; set; }

        public RibbonDropDownPanel()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }

        public virtual void DoLayout()
        {
        }

        public void SelectResult(object result)
        {
            // Closes as an item click before passing the result; Owner and Button must be set.
            Owner.Close(ToolStripDropDownCloseReason.ItemClicked);

            Button.SetResult(result);
        }
    }
}
