/*
 * Holds the background, border and text colors for one kind of control. GetBackColor adds optional
 * extra backgrounds chosen by index, and the parameterless constructor gives light gray defaults.
 */
using System.Drawing;

namespace GarreTix.Common.Gui.Rendering
{
	public class ControlStyle
	{
		public Color BackgroundColor { get; set; }
		
		public Color[] OtherBackgroundColors { get; set; }

		public Color ForeColor { get; set; }
		
		public Color BorderColor { get; set; }

		public ControlStyle()
		{
			BackgroundColor = Color.FromArgb(240, 240, 240);
			BorderColor = Color.FromArgb(150, 150, 150);
			ForeColor = Color.Black;
		}
		
		public ControlStyle(Color backgroundColor, Color borderColor, Color foreColor)
		{
			BackgroundColor = backgroundColor;
			BorderColor = borderColor;
			ForeColor = foreColor;
		}
		
		public Color GetBackColor(int index)
		{
			if (index == 0)
				return BackgroundColor;
			
			if (OtherBackgroundColors == null || OtherBackgroundColors.Length == 0)
				return BackgroundColor;
			
			// Index 1 maps to the first extra color, and higher indexes clamp to the last one;
			// with two extras, index 5 gives Min(4, 1) = 1, the second.
			return OtherBackgroundColors[System.Math.Min(index - 1, OtherBackgroundColors.Length - 1)];
		}
	}		
}
