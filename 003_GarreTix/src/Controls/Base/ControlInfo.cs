/*
 * Pairs a child index with a parent control, so a replacement can take the same place.
 */
using System.Windows.Forms;

namespace GarreTix.Controls.Base
{
    public class ControlInfo
    {
        public int Index { get; set; }
        public Control Parent { get; set; }

        public ControlInfo(int index, Control parent)
        {
            Index = index;
            Parent = parent;
        }
    }
}
