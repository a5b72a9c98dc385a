namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// A text box drawn through a double buffer, for editing over a canvas without flicker.
    /// </summary>
    public class DoubleBufferedTextBox : TextBox
    {
        public DoubleBufferedTextBox()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
