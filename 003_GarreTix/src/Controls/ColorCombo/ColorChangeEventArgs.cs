/*
 * Carries a selected color and its list index to color-change handlers; both are set at
 * construction and can be replaced through the properties.
 */
using System;
using System.Drawing;

namespace GarreTix.Controls.ColorCombo
{
    public class ColorChangeEventArgs : EventArgs
    {
        // Color selected in the ColorCombo
        private Color color;
        private int colorIndex;

        public Color Color { get { return color; } set { color = value; } }
        public int ColorIndex { get { return colorIndex; } set { colorIndex = value; } }

        /// <summary>
        /// Omitting colorIndex gives 0, the same value as the first position.
        /// </summary>
        public ColorChangeEventArgs(Color color, int colorIndex = 0)
        {
            this.color = color;
            this.colorIndex = colorIndex;
        }
    }
}
