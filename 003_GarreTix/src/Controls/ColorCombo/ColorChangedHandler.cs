/*
 * Delegate signature for color change handlers, receiving a ColorChangeEventArgs.
 */
namespace GarreTix.Controls.ColorCombo
{
    public delegate void ColorChangedHandler(object sender, ColorChangeEventArgs e);
}
