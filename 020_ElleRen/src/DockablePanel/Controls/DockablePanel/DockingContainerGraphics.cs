/*
 * Pairs a Graphics surface given at construction with a Font that callers may assign afterwards.
 */
using System.Drawing;

namespace DockablePanel.Controls.DockablePanel
{
    public class DockingContainerGraphics
    {
        public Graphics Graphics { get; set; }
        public Font Font { get; set; }

        public DockingContainerGraphics(Graphics g)
        {
            Graphics = g;
        }
    }
}
