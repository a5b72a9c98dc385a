/*
 * Signature for color-change handlers, which receive a ColorChangeArgs payload.
 */
#region Usings


#endregion

namespace ElleRen.Controls.ColorCombo
{
	public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);
}
