/*
 * Holds a button's name, text, bounds and visibility as plain data, with no behaviour.
 */
using System.Drawing;

namespace GarreTix.Controls.BetterToolbars.Menu
{
    public class SpecialButton
    {
        public string Name { get; set; }
        public string Text { get; set; }

        public Rectangle Bounds { get; set; }
        public bool Visible { get; set; }
    }
}
