/*
 * Paints a square swatch of SelectedColor with the colour's name or HTML code beside it. A click
 * opens a full colour dialog seeded with the current colour and up to 16 palette colours. A
 * confirmed choice goes through SelectedColor, which repaints and raises both change events only
 * when the colour differs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.ColorCombo;

/// <summary>
/// A box showing SelectedColor; a click opens the colour dialog to choose another.
/// </summary>
public class ColorComboBox : Control
{
    private Color selectedColor = Color.Black;

    public event EventHandler SelectedColorChanged;
    public event ColorChangedHandler ColorChanged;
    /// <summary>Raised once, when the control is first created.</summary>
    public event EventHandler Load;

    /// <summary>Colours offered as the colour dialog's custom colours.</summary>
    public List<Palette> Palettes { get; } = new List<Palette>();

    public ColorComboBox()
    {
        DoubleBuffered = true;
    }

    public Color SelectedColor
    {
        get => selectedColor;
        set
        {
            // Color equality also compares whether a colour is named, so the same ARGB as a named
            // and an unnamed colour counts as a change.
            if (selectedColor == value)
                return;
            selectedColor = value;
            Invalidate();
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            ColorChanged?.Invoke(this, new ColorChangeEventArgs(value));
        }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        Load?.Invoke(this, EventArgs.Empty);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // The swatch is square, Height-7 on a side and at least 1; a 23 px high control gives a 16
        // px swatch.
        var swatch = new Rectangle(3, 3, Math.Max(1, Height - 7), Math.Max(1, Height - 7));
        using (var brush = new SolidBrush(selectedColor))
            e.Graphics.FillRectangle(brush, swatch);
        e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        // Unnamed colours show as an HTML code such as "#FF8000".
        TextRenderer.DrawText(e.Graphics, selectedColor.IsNamedColor ? selectedColor.Name : ColorTranslator.ToHtml(selectedColor), Font,
            new Point(swatch.Right + 4, swatch.Top), ForeColor);
        ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        using var dialog = new ColorDialog { Color = selectedColor, FullOpen = true };
        if (Palettes.Count > 0)
            dialog.CustomColors = Palettes.SelectMany(p => p.Colors).Take(16).Select(c => ColorTranslator.ToWin32(c.Color)).ToArray();
        // Cancel leaves the colour as it was.
        if (dialog.ShowDialog(this) == DialogResult.OK)
            SelectedColor = dialog.Color;
    }
}
