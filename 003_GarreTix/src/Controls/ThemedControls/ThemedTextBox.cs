/*
 * Wraps a borderless inner TextBox, docked to fill, inside a padded user control that paints its
 * own border and watermark. The constructor forwards the inner box's key, focus and validation
 * events to the outer control's On* methods, so handlers attached to the wrapper still fire. It
 * also re-raises TextChanged with the wrapper as sender. Most properties pass straight through to
 * the inner box, and the text itself lives only there. The height is recomputed from the inner
 * box's preferred height plus padding whenever the font, size, Multiline or AutoHeight changes.
 */
using System.ComponentModel;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// A text box drawn in the application's theme: an inner borderless TextBox inside a border of
    /// BorderColor (when ShowBorder), with a watermark shown while it is empty. AutoHeight keeps a
    /// single-line box one text line high.
    /// </summary>
    public class ThemedTextBox : UserControl
    {
        /// <summary>
        /// The inner box draws no frame of its own; OnPaint draws the frame in the outer control's
        /// padding.
        /// </summary>
        private readonly TextBox textBox = new() { BorderStyle = BorderStyle.None };
        private bool showBorder = true;
        private bool autoHeight = true;
        private Color borderColor = SystemColors.ControlDark;

        /// <summary>
        /// Hides Control.TextChanged. The constructor's handler raises both this event and, through
        /// OnTextChanged, the base one, so a handler reached through a Control reference also
        /// fires.
        /// </summary>
        public new event EventHandler TextChanged;

        public ThemedTextBox()
        {
            // AdjustHeight adds this padding to the inner box's height, so 3 on each side gives 6
            // extra pixels.
            Padding = new Padding(3);
            textBox.Dock = DockStyle.Fill;
            // Invalidate makes the outer control repaint, so the watermark test in OnPaint runs
            // again when the text becomes empty or non-empty.
            textBox.TextChanged += (s, e) => { OnTextChanged(e); TextChanged?.Invoke(this, e); Invalidate(); };
            // The keys reach the inner box, not the wrapper, so each key event is forwarded to
            // fire the wrapper's own KeyDown, KeyPress and KeyUp.
            textBox.KeyDown += (s, e) => OnKeyDown(e);
            textBox.KeyPress += (s, e) => OnKeyPress(e);
            textBox.KeyUp += (s, e) => OnKeyUp(e);
            textBox.Enter += (s, e) => OnEnter(e);
            textBox.Leave += (s, e) => OnLeave(e);
            textBox.Validating += (s, e) => OnValidating(e);
            textBox.Validated += (s, e) => OnValidated(e);
            Controls.Add(textBox);
            // UseDefaultTheme's initializer has already run by this point, so the theme colours
            // are applied unless a caller later turns it off and sets colours itself.
            ApplyTheme();
        }

        /// <summary>
        /// Exposes the inner box for anything the wrapper does not forward, while keeping it out of
        /// the property grid.
        /// </summary>
        [Browsable(false)]
        public TextBox TextBox => textBox;

        /// <summary>
        /// The text is stored only in the inner box; the attributes make it show and serialize in
        /// the designer like a normal Text property.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get => textBox.Text; set => textBox.Text = value; }

        public bool UseDefaultTheme { get; set; } = true;
        public bool UseSystemTheme { get; set; } = true;
        public string WaterMarkText { get; set; }
        /// <summary>
        /// Both setters invalidate, so the frame is redrawn at once with the new setting.
        /// </summary>
        public bool ShowBorder { get => showBorder; set { showBorder = value; Invalidate(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }

        public bool AutoHeight
        {
            get => autoHeight;
            set { autoHeight = value; AdjustHeight(); }
        }

        /// <summary>
        /// Turning Multiline off snaps the height back to one line at once. Turning it on leaves
        /// the current height, because AdjustHeight skips multiline boxes.
        /// </summary>
        public bool Multiline { get => textBox.Multiline; set { textBox.Multiline = value; AdjustHeight(); } }
        public bool ReadOnly { get => textBox.ReadOnly; set => textBox.ReadOnly = value; }
        public bool AcceptsReturn { get => textBox.AcceptsReturn; set => textBox.AcceptsReturn = value; }
        public bool AcceptsTab { get => textBox.AcceptsTab; set => textBox.AcceptsTab = value; }
        public bool WordWrap { get => textBox.WordWrap; set => textBox.WordWrap = value; }
        public bool UseSystemPasswordChar { get => textBox.UseSystemPasswordChar; set => textBox.UseSystemPasswordChar = value; }
        public char PasswordChar { get => textBox.PasswordChar; set => textBox.PasswordChar = value; }
        public int MaxLength { get => textBox.MaxLength; set => textBox.MaxLength = value; }
        public ScrollBars ScrollBars { get => textBox.ScrollBars; set => textBox.ScrollBars = value; }
        public HorizontalAlignment TextAlign { get => textBox.TextAlign; set => textBox.TextAlign = value; }
        public CharacterCasing CharacterCasing { get => textBox.CharacterCasing; set => textBox.CharacterCasing = value; }
        public AutoCompleteSource AutoCompleteSource { get => textBox.AutoCompleteSource; set => textBox.AutoCompleteSource = value; }
        public AutoCompleteMode AutoCompleteMode { get => textBox.AutoCompleteMode; set => textBox.AutoCompleteMode = value; }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get => textBox.AutoCompleteCustomSource; set => textBox.AutoCompleteCustomSource = value; }
        /// <summary>
        /// Selection, Modified and Lines are runtime state, so the designer does not write them
        /// into the form's code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionStart { get => textBox.SelectionStart; set => textBox.SelectionStart = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength { get => textBox.SelectionLength; set => textBox.SelectionLength = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedText { get => textBox.SelectedText; set => textBox.SelectedText = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modified { get => textBox.Modified; set => textBox.Modified = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] Lines { get => textBox.Lines; set => textBox.Lines = value; }
        public bool IsFocused => textBox.Focused;
        /// <summary>
        /// Focus lives in the inner box, so the wrapper reports the inner box's focus as its own.
        /// </summary>
        public override bool Focused => textBox.Focused;

        public void SelectAll() => textBox.SelectAll();

        public void Select(int start, int length) => textBox.Select(start, length);

        public new bool Focus() => textBox.Focus();

        public void AppendText(string text) => textBox.AppendText(text);

        public void ApplyTheme()
        {
            // With the flag off, the colours are left as the caller sets them. Changing the flag
            // after construction has no effect until ApplyTheme is called again.
            if (!UseDefaultTheme)
                return;
            BackColor = ApplicationRenderer.BasicStyle.ListBackgroundColor;
            textBox.BackColor = BackColor;
            textBox.ForeColor = ApplicationRenderer.BasicStyle.ListForeColor;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Keeps the inner box the same colour as the padding around it, so no seam shows.
            textBox.BackColor = BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // PreferredHeight depends on the font, so the height is recomputed right after the
            // font is copied.
            textBox.Font = Font;
            AdjustHeight();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // If AdjustHeight changes Height, another resize follows. The Height != height check
            // ends the loop on the second pass.
            AdjustHeight();
            // The whole control is repainted so the frame is drawn at the new edges.
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the wrapper is passed on to the inner box, so typed keys land there.
            textBox.Focus();
        }

        private void AdjustHeight()
        {
            // A box docked to fill or to a side takes the height that its parent lays out: set here,
            // it would lay the parent out again on every resize, endlessly.
            if (autoHeight && !textBox.Multiline && Dock != DockStyle.Fill && Dock != DockStyle.Left && Dock != DockStyle.Right)
            {
                // For example, a preferred height of 20 with the default padding gives 20 + 6 =
                // 26.
                int height = textBox.PreferredHeight + Padding.Vertical;
                if (Height != height)
                    Height = height;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showBorder)
            {
                using var pen = new Pen(borderColor);
                // A one-pixel pen draws the right and bottom edges at x + width, so the rectangle
                // is shrunk by one to stay inside the control.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            // The watermark is drawn only while the box is empty, the watermark text is set and
            // the inner box is not focused. It is placed at the inner box's bounds in GrayText.
            if (textBox.TextLength == 0 && !string.IsNullOrEmpty(WaterMarkText) && !textBox.Focused)
                TextRenderer.DrawText(e.Graphics, WaterMarkText, Font, textBox.Bounds, SystemColors.GrayText, TextFormatFlags.Left);
        }
    }
}
