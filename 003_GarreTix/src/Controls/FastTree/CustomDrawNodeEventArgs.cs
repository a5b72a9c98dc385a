/*
 * Holds the tree node to be painted together with the Graphics surface and clip rectangle, so a
 * custom-draw handler can paint one node through the usual PaintEventArgs members.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GarreTix.Controls.FastTree
{
    //------------------------------------------------
    // CustomDrawNode event support classes
    //------------------------------------------------

    #region "CustomDrawNodeEventArgs class"

    public class CustomDrawNodeEventArgs : PaintEventArgs
    {
        private FastTreeNode node;
        public FastTreeNode Node { get { return node; } }

        public CustomDrawNodeEventArgs(FastTreeNode node, Graphics graphics, Rectangle clipRect)
            : base(graphics, clipRect)
        {
            this.node = node;
        }
    }

    #endregion
}
