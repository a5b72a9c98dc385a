/*
 * Keeps a row of section buttons, lays them out left to right by measured caption width, and
 * paints the active one highlighted. Add, Localize and resizing all run the layout again. A mouse
 * press hit-tests the stored bounds and goes through SetActiveSection. That method is also the
 * entry point for code, and it raises SectionSelected only when the active button changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;

namespace GarreTix.Controls.SectionBar
{
    /// <summary>One button of a section bar: its localization key, caption and the id its owner gave it.</summary>
    public class SectionButton
    {
        /// <summary>
        /// Name serves both as the localization key and as the first caption. Text is what gets
        /// measured and drawn.
        /// </summary>
        public string Name { get; set; }
        public string Text { get; set; }
        public object ID { get; set; }
        /// <summary>
        /// The bar's layout sets this in client coordinates, and it is used for both hit-testing
        /// and painting.
        /// </summary>
        public Rectangle Bounds { get; set; }
    }

    public class SectionEventArgs : EventArgs
    {
        public SectionEventArgs(SectionButton button)
        {
            Button = button;
        }

        public SectionButton Button { get; }
    }

    /// <summary>
    /// A row of buttons, one per section, of which exactly one is active; clicking another one
    /// makes it active and raises SectionSelected.
    /// </summary>
    public class SectionBar : Control
    {
        public delegate void SectionSelectedEventHandler(object sender, SectionEventArgs e);
        public event SectionSelectedEventHandler SectionSelected;

        private readonly List<SectionButton> buttons = new();
        private SectionButton activeButton;

        public SectionBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public IReadOnlyList<SectionButton> Buttons => buttons;

        /// <summary>Adds a section button; the first one added is active.</summary>
        public SectionButton Add(string name, object id)
        {
            var button = new SectionButton { Name = name, Text = name, ID = id };
            buttons.Add(button);
            // Only the first button added to an empty bar becomes active this way, and that raises
            // no SectionSelected.
            activeButton ??= button;
            UpdateLayout();
            return button;
        }

        public void SetActiveSection(object id)
        {
            // Buttons are matched by ID with object.Equals, so boxed numbers compare by value.
            // With duplicate IDs the first match always wins, even when a later duplicate is
            // clicked.
            var button = buttons.FirstOrDefault(b => Equals(b.ID, id));
            // An unknown ID, or the ID of the already active button, returns here, so clicking the
            // active button again raises nothing.
            if (button == null || button == activeButton)
                return;
            activeButton = button;
            Invalidate();
            SectionSelected?.Invoke(this, new SectionEventArgs(button));
        }

        /// <summary>Takes the captions from the localizer, one key per button name.</summary>
        public void Localize(SpecializedLocalizer localizer)
        {
            foreach (var button in buttons)
                button.Text = localizer.Get(button.Name, true);
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            int x = Padding.Left;
            foreach (var button in buttons)
            {
                // Each button is its text width plus 16 pixels, with 4 pixels between buttons.
                // With Padding.Left 0, captions 50 and 70 wide get bounds at x 0 width 66 and at x
                // 70 width 86.
                int width = TextRenderer.MeasureText(button.Text ?? "", Font).Width + 16;
                // Height is floored at 1, so a bar shorter than its vertical padding still gets
                // non-empty rectangles.
                button.Bounds = new Rectangle(x, Padding.Top, width, Math.Max(1, Height - Padding.Vertical));
                x += width + 4;
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press between buttons or outside them matches no bounds and is ignored.
            var button = buttons.FirstOrDefault(b => b.Bounds.Contains(e.Location));
            if (button != null)
                SetActiveSection(button.ID);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var button in buttons)
            {
                bool active = button == activeButton;
                // Only the active button gets a background fill. The others draw their text on
                // whatever the base paint left.
                if (active)
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, button.Bounds);
                TextRenderer.DrawText(e.Graphics, button.Text, Font, button.Bounds, active ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
