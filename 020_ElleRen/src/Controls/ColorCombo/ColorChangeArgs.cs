/*
 * Event arguments that carry one Color, which handlers can read and replace through the setter.
 */
using System;
using System.Drawing;

namespace ElleRen.Controls.ColorCombo {
    public class ColorChangeArgs : EventArgs {
        private Color color;

        public Color Color {
            get { return color; }
            set { color = value; }
        }

        public ColorChangeArgs( Color color ) {
            this.color = color;
        }
    }
}
