/*
 * Holds a string value for a field list row, lays the row out as a caption column beside a rounded
 * value box, paints both, and supplies a text box editor. CalculateFieldLayout sets LabelBounds
 * and ValueEditorBounds, which DrawField and GetEditorControl then rely on. Edits in the editor
 * are written back through Value, which marks the field as changed.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.ThemedControls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarreTix.Controls.FieldList
{
public class TextField : Field
    {
        string value;
        /// <summary>
        /// Every assignment sets WasChanged, even when the new string equals the old one; SetValue
        /// and the editor both go through here.
        /// </summary>
        public string Value { get => value; set { this.value = value; WasChanged = true; } }
        public TextField() : base() { }
        public TextField(string name, string? caption) : base(name, caption) { }

        public override Control GetEditorControl()
        {
            ThemedTextBox? res = new ThemedTextBox();
            res.Text = value;
            // The editor is placed exactly over the painted value box, converted to screen
            // coordinates by the owner.
            res.Bounds = Owner.GetRectangleToScreen(ValueEditorBounds);
            res.Visible = true;

            // Each text change is copied into Value at once, so the field updates while the user
            // types.
            res.TextChanged += new EventHandler(Result_TextChanged);
            return res;
        }

        private void Result_TextChanged(object sender, EventArgs e)
        {
            Value = ((ThemedTextBox)sender).Text;
        }

        public override string GetTextValue() { return value; }
        public override object GetValue() { return this.value; }

        protected override RectangleF CalculateFieldLayout(Graphics g, RectangleF bounds)
        {
            int labelWidth = Owner.ScaledLabelColumnWidth;// Define the width of the label column
            SizeF stringSize = g.MeasureString(Caption, Owner.Font, (int)bounds.Width - labelWidth);
            float zoomFactor = Owner.DeviceDpi / 96.0f;
            // At 144 DPI the zoom is 1.5, so the minimum is 30 and the padding 6; a caption 17
            // high gives max(30, 23) = 30.
            float height = Math.Max((int)(20 * zoomFactor), stringSize.Height + (int)(4 * zoomFactor)); // Ensure a minimum height
            // The label keeps the caption's own height, while the value box takes the full row
            // height.
            LabelBounds = new RectangleF(bounds.X, bounds.Y, labelWidth, stringSize.Height);
            ValueEditorBounds = new RectangleF(LabelBounds.Right, bounds.Y, bounds.Right - LabelBounds.Right - 1, height);
            return RectangleF.Union(ValueEditorBounds, LabelBounds);
        }

        protected override void DrawField(Graphics g, Field hoverField, Field focusedField, string? highlightText = null)
        {
            Zoomer zoomer = ApplicationRenderer.GetScaled(Owner);
            GraphicsPath? bgPath = DrawingUtils.GetRoundRectPath(ValueEditorBounds, zoomer.Scale(ApplicationRenderer.BasicStyle.DefaultRounding));

            // The background is filled first so the hover effect and the border paint over it.
            g.FillPath(new SolidBrush(ApplicationRenderer.BasicStyle.ListBackgroundColor), bgPath);
            if (hoverField == this)
                ApplicationRenderer.GetRenderer(g).DrawListHover(g, Rectangle.Round(ValueEditorBounds));
            g.DrawPath(new Pen(ApplicationRenderer.BasicStyle.ListBorderColor), bgPath);
            // The highlight is drawn before the caption so the caption text stays on top.
            if (!string.IsNullOrEmpty(highlightText))
                HighlightText(highlightText, g, Caption, Owner.Font, LabelBounds, new StringFormat() { LineAlignment = StringAlignment.Center } );
            g.DrawString(Caption!, Owner.Font, new SolidBrush(Owner.ForeColor), LabelBounds);
            // The value text is inset by 4 scaled pixels on the left and right.
            RectangleF bounds = DrawingUtils.DeflateRectangle(ValueEditorBounds, new Padding(zoomer.Scale(4), 0, zoomer.Scale(4), 0));
            g.DrawString(value, Owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListForeColor), bounds, 
                new StringFormat() { LineAlignment = StringAlignment.Center } );
        }

        public override void SetValue(object value)
        {
            // Null stays null; any other object is stored as its ToString result.
            Value = value == null ? null : value.ToString();
        }
       
    }
}
