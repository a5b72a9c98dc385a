/*
 * Merges a list of palettes into one "Colors" palette, the preferred palette's colours first, and
 * shows it in an embedded ColorPalette that fills the control. When that palette confirms a
 * colour, the control stores it, raises ColorChanged with the colour and its index, and closes the
 * drop-down holding it. It then passes the colour to Button. Changes made through AddPalette or
 * ClearPalettes appear only after UpdatePalettes; SetPalette does all three steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl;

namespace GarreTix.Controls.ColorCombo
{
    /// <summary>
    /// The colour drop-down of the ribbon and of the text editors: the preferred colours, then the
    /// default ones, in one palette; a confirmed colour raises ColorChanged and closes the
    /// drop-down, handing the colour to its button.
    /// </summary>
    public class ColorPickerControl : UserControl, IColorDropDownPanel
    {
        private readonly ColorPalette colorPalette = new ColorPalette { Dock = DockStyle.Fill };
        /// <summary>
        /// The source palettes in the order added; UpdatePalettes merges them into what is shown.
        /// </summary>
        private readonly List<Palette> palettes = new List<Palette>();
        private Color selectedColor = Color.Black;

        public event ColorChangedHandler ColorChanged;

        public ColorPickerControl()
        {
            Controls.Add(colorPalette);
            colorPalette.ColorConfirmed += ColorPalette_ColorConfirmed;
            // The default palette is added and shown at construction, so a new control already
            // offers colours.
            AddDefaultPalette();
            UpdatePalettes();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                // Setting the colour from code only marks it in the palette; ColorChanged is
                // raised only when the user confirms a colour.
                selectedColor = value;
                colorPalette.SelectedColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Palette PreferredColorsPalette { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonDropDownButton Button { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EnhancedDropDownControl Owner { get; set; }

        /// <summary>
        /// Null lets the drop-down size itself; a set MinimumSize becomes its preferred size.
        /// </summary>
        public Size? DropDownPreferredSize => MinimumSize.IsEmpty ? (Size?)null : MinimumSize;

        /// <summary>The web's named colours, as the system knows them.</summary>
        public void AddDefaultPalette()
        {
            // System colours such as Control or Window are dropped, and so is any colour that is
            // not fully opaque, Transparent among them.
            var colors = Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor)
                             .Where(x => !x.IsSystemColor && x.A == 255)
                             .Select(x => new NamedColor(x.Name, x));
            AddPalette(new Palette("Default", colors));
        }

        public void AddPalette(Palette palette, bool preferred = false)
        {
            if (palette == null)
                return;
            // A later preferred palette takes over that role; the earlier one stays in the list as
            // an ordinary palette.
            if (preferred)
                PreferredColorsPalette = palette;
            palettes.Add(palette);
        }

        public void SetPalette(Palette palette)
        {
            ClearPalettes();
            AddPalette(palette);
            UpdatePalettes();
        }

        public void ClearPalettes()
        {
            palettes.Clear();
            PreferredColorsPalette = null;
        }

        /// <summary>Shows the palettes' colours together, the preferred ones first.</summary>
        public void UpdatePalettes()
        {
            var shown = new Palette("Colors");
            // OrderBy is stable, so the other palettes keep their order; with Default added before
            // a preferred Recent, Recent's colours come first.
            foreach (var palette in palettes.OrderBy(x => x == PreferredColorsPalette ? 0 : 1))
                foreach (var color in palette.Colors)
                    shown.AddColor(color);
            colorPalette.Palette = shown;
        }

        public void DoLayout()
        {
            PerformLayout();
        }

        private void ColorPalette_ColorConfirmed(object sender, ColorChangeEventArgs e)
        {
            // The field is set directly so the confirmed colour is not pushed back into the
            // palette.
            selectedColor = e.Color;
            ColorChanged?.Invoke(this, new ColorChangeEventArgs(e.Color, e.ColorIndex));
            SelectResult(e.Color);
        }

        /// <summary>Closes the drop-down that holds the control and hands the result to its button.</summary>
        public void SelectResult(object result)
        {
            // Owner takes precedence; otherwise the parent drop-down is closed, if the control
            // sits in one.
            if (Owner != null)
                Owner.Close(ToolStripDropDownCloseReason.ItemClicked);
            else
                (Parent as ToolStripDropDown)?.Close(ToolStripDropDownCloseReason.ItemClicked);
            // The button receives the result after the drop-down is closed.
            Button?.SetResult(result);
        }
    }
}
