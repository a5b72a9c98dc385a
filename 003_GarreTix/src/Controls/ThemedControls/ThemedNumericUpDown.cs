/*
 * Wraps a borderless NumericUpDown that fills the control inside a 2-pixel padding, and draws its
 * own one-pixel border in that margin. Value, range, formatting and init calls pass straight
 * through to the inner control, and its ValueChanged, Validated, Leave and TextChanged events are
 * raised again from this control.
 */
using System.ComponentModel;

namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// A numeric up-down drawn in the application's theme: an inner NumericUpDown inside a border of
    /// BorderColor. IsPercentage tells that the value is a percentage.
    /// </summary>
    public class ThemedNumericUpDown : UserControl, ISupportInitialize
    {
        private readonly NumericUpDown upDown = new() { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
        private bool showBorder = true;
        private Color borderColor = SystemColors.ControlDark;

        public event EventHandler ValueChanged;

        public ThemedNumericUpDown()
        {
            Padding = new Padding(2);
            // Raised again with this control as the sender, so handlers never see the inner
            // NumericUpDown.
            upDown.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            upDown.Validated += (s, e) => OnValidated(e);
            upDown.Leave += (s, e) => OnLeave(e);
            upDown.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(upDown);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Value
        {
            get => upDown.Value;
            // NumericUpDown throws when a value is out of range, so the value is clamped first.
            // With Minimum 0 and Maximum 100, setting 150 stores 100.
            set => upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, value));
        }

        public decimal Minimum { get => upDown.Minimum; set => upDown.Minimum = value; }
        public decimal Maximum { get => upDown.Maximum; set => upDown.Maximum = value; }
        public decimal Increment { get => upDown.Increment; set => upDown.Increment = value; }
        public int DecimalPlaces { get => upDown.DecimalPlaces; set => upDown.DecimalPlaces = value; }
        public bool ThousandsSeparator { get => upDown.ThousandsSeparator; set => upDown.ThousandsSeparator = value; }
        public bool IsPercentage { get; set; }
        public bool UseDefaultTheme { get; set; } = true;
        public bool UseSystemTheme { get; set; } = true;
        public bool AutoHeight { get; set; } = true;
        public int ButtonSize { get; set; } = 16;
        public bool ShowBorder { get => showBorder; set { showBorder = value; Invalidate(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }
        public bool IsFocused => upDown.Focused;
        /// <summary>
        /// Focus rests on the inner control, so both properties report its state rather than this
        /// container's.
        /// </summary>
        public override bool Focused => upDown.Focused;

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text { get => upDown.Text; set => upDown.Text = value; }

        /// <summary>The designers wrap their settings in BeginInit and EndInit, as for a NumericUpDown.</summary>
        public void BeginInit() => upDown.BeginInit();

        public void EndInit() => upDown.EndInit();

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            upDown.BackColor = BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            upDown.Font = Font;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the height at the inner control's preferred height plus the padding, 4 pixels
            // by default, which leaves room for the border.
            if (AutoHeight && Height != upDown.PreferredHeight + Padding.Vertical)
                Height = upDown.PreferredHeight + Padding.Vertical;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showBorder)
            {
                using var pen = new Pen(borderColor);
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
