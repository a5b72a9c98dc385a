/*
 * Edits a CustomDashStyle. The editor area is split into a 40×20 line preview on the left and the
 * style name starting 45 px in. Clicking opens a dash-style popup below the editor, and each
 * DashStyleChanged event is applied through SetValue. NotifyTarget hears when the popup opens and
 * when it closes, with the same close-reason flag as the other popup items. A null dashStyle is
 * allowed: no name is drawn and the preview is a plain 2 px black line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Controls.DashStylePicker;
using ElleRen.Core.Projecting;
using GarreTix.Controls.MultiValuePicker;
using PopupWindow = ElleRen.Controls.DashStylePicker.PopupWindow;

namespace ElleRen.Dialogs.Styles.Properties
{
    public class DashStylePropertyItem : StylePropertyItem
    {
        private CustomDashStyle dashStyle;

        public CustomDashStyle DashStyle
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }

        /// <summary>
        /// Returns false, whereas DoubleStylePropertyItem returns true.
        /// </summary>
        public override bool IsValueSetting
        {
            get { return false; }
        }

        public DashStylePropertyItem(StylePropertyType type, string name, CustomDashStyle dashStyle)
            : base(type, name)
        {
            this.dashStyle = dashStyle;
        }

        protected override void SetAndValidateValue(object value)
        {
            dashStyle = (CustomDashStyle)value;
        }

        public override void Draw(Graphics g, StylePropertiesEditor control)
        {
            StringFormat stringFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };
            if (dashStyle != null)
            {
                g.DrawString(dashStyle.Name, control.ValueFont, Brushes.Black, TextEditorBounds, stringFormat);
            }

            // The pen starts out 2 px wide and black, and ApplyToPen then adjusts it to the
            // selected style.
            Pen previewPen = new Pen(Color.Black, 2);
            if (dashStyle != null)
            {
                dashStyle.ApplyToPen(previewPen);
            }
            // Centres the line vertically in the preview, clamping the pen width to the preview
            // height. For example, with Y 10, Height 20 and width 2, y is 10 + 18 / 2 = 19.
            int y = PreviewBounds.Y + (PreviewBounds.Height - (int)Math.Min(previewPen.Width, PreviewBounds.Height)) / 2;
            g.DrawLine(previewPen, PreviewBounds.X, y, PreviewBounds.Right, y);
            g.DrawRectangle(Pens.Gray, PreviewBounds);
        }

        /// <summary>
        /// base.Calculate runs first because the bounds below are built from the EditorBounds that
        /// exist after it. VisualEditorBounds is set to empty.
        /// </summary>
        public override void Calculate()
        {
            base.Calculate();
            // The 45 px offset leaves the 40 px preview plus a 5 px gap before the name text.
            TextEditorBounds = new Rectangle(EditorBounds.X + 45, EditorBounds.Y, EditorBounds.Right - EditorBounds.X - 45, EditorBounds.Height);
            VisualEditorBounds = Rectangle.Empty;
            PreviewBounds =
                new Rectangle(EditorBounds.X, EditorBounds.Y + (EditorBounds.Height - 20) / 2, 40, 20);
        }

        public override bool Click(Control control, Point location)
        {
            PopupWindow popupWindow = new PopupWindow(new DashStylePopup());
            popupWindow.DashStyleChanged += popupWindow_DashStyleChanged;
            NotifyTarget.NotifyOpenContextMenu();
            popupWindow.Show(control, EditorBounds.X, EditorBounds.Bottom);
            popupWindow.Closing += popupWindow_Closing;
            return true;
        }

        void popupWindow_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
            {
                NotifyTarget.NotifyClosingContextMenu(true);
            }
            else
            {
                NotifyTarget.NotifyClosingContextMenu(false);
            }
        }

        void popupWindow_DashStyleChanged(object sender, DashStyleChangeArgs e)
        {
            SetValue(e.DashStyle);
        }

        public override object GetValue()
        {
            return dashStyle;
        }
    }
}
