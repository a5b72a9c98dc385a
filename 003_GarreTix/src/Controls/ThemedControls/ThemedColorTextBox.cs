using GarreTix.Controls.ColorTextBoxControl;

namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// The color text box (cell ranges of a formula shown in colors) with the settings of the
    /// themed controls: a border that can be hidden, and a height that follows the font.
    /// </summary>
    public class ThemedColorTextBox : ColorTextBox
    {
        private bool autoHeight = true;

        public bool UseDefaultTheme { get; set; } = true;
        public bool UseSystemTheme { get; set; } = true;

        /// <summary>The border's color where the theme draws it; the box keeps the system border.</summary>
        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        public bool ShowBorder
        {
            get => BorderStyle != BorderStyle.None;
            set => BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None;
        }

        public bool AutoHeight
        {
            get => autoHeight;
            set { autoHeight = value; AdjustHeight(); }
        }

        private void AdjustHeight()
        {
            if (autoHeight && !Multiline)
                Height = Font.Height + (ShowBorder ? 8 : 4);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustHeight();
        }
    }
}
