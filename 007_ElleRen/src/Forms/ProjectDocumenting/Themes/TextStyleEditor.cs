/*
 * Edits one text style through seven controls that are built inline and laid out in a two-column
 * table by the constructor. The constructor routes every control's change event to
 * OnTextStyleChanged. The TextStyle setter fills the controls while suppressEvents is raised, so
 * loading never counts as an edit. The getter starts from the stored style and overwrites the font
 * and colour values with whatever the controls show at that moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.ColorCombo;
using GarreTix.Localization;

namespace ElleRen.Forms.ProjectDocumenting.Themes;

/// <summary>
/// Edits the font (name, size, bold, italic, underline, strikeout) and the colour of a text style
/// of a documentation theme. Loading a style is not a change; each edit sets WasChanged and raises
/// TextStyleChanged.
/// </summary>
public class TextStyleEditor : UserControl, ILocalizable
{
    private readonly ComboBox fontNameComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
    /// <summary>
    /// The size can range from 1 to 400 with one decimal place, and the TextStyle setter clamps
    /// every loaded size into this range.
    /// </summary>
    private readonly NumericUpDown fontSizeNumericUpDown = new NumericUpDown { Minimum = 1, Maximum = 400, DecimalPlaces = 1 };
    private readonly CheckBox boldCheckBox = new CheckBox { Name = "boldCheckBox", Text = "Bold", AutoSize = true };
    private readonly CheckBox italicCheckBox = new CheckBox { Name = "italicCheckBox", Text = "Italic", AutoSize = true };
    private readonly CheckBox underlineCheckBox = new CheckBox { Name = "underlineCheckBox", Text = "Underline", AutoSize = true };
    private readonly CheckBox strikeoutCheckBox = new CheckBox { Name = "strikeoutCheckBox", Text = "Strikeout", AutoSize = true };
    private readonly ColorComboBox colorComboBox = new ColorComboBox();
    /// <summary>
    /// Holds the style last assigned through TextStyle. The getter builds its result from this
    /// style, then overwrites the font values and the brush, so the stored style itself is never
    /// changed by the controls.
    /// </summary>
    private TextStyle textStyle = new TextStyle();
    /// <summary>
    /// Raised only while the TextStyle setter fills the controls. During that time
    /// OnTextStyleChanged ignores every change event.
    /// </summary>
    private bool suppressEvents;

    public event EventHandler? TextStyleChanged;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WasChanged { get; set; }

    /// <summary>
    /// The edited style: a copy of the one assigned, with the editor's values.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TextStyle TextStyle
    {
        get
        {
            var result = new TextStyle(textStyle);
            result.FontName = fontNameComboBox.Text;
            result.FontSize = (float)fontSizeNumericUpDown.Value;
            result.Bold = boldCheckBox.Checked;
            result.Italic = italicCheckBox.Checked;
            result.Underline = underlineCheckBox.Checked;
            result.Strikeout = strikeoutCheckBox.Checked;
            // The brush is always replaced by a solid brush of the chosen colour, whatever kind of
            // brush the stored style had.
            result.TextBrush = new SolidTextBrush(colorComboBox.SelectedColor);
            return result;
        }
        set
        {
            // Each of the assignments below raises its control's change event. Without this flag,
            // every assignment would set WasChanged and raise TextStyleChanged.
            suppressEvents = true;
            // A null value loads a default style.
            textStyle = value ?? new TextStyle();
            // A style without a font name shows the name of the editor's own font.
            fontNameComboBox.Text = textStyle.FontName ?? Font.Name;
            // NumericUpDown rejects values outside Minimum..Maximum, so the size is clamped first.
            // A size of 0 or less uses the editor's font size, 500 becomes 400, and 0.5 becomes 1.
            fontSizeNumericUpDown.Value = Math.Max(fontSizeNumericUpDown.Minimum, Math.Min(fontSizeNumericUpDown.Maximum, (decimal)(textStyle.FontSize > 0 ? textStyle.FontSize : Font.Size)));
            boldCheckBox.Checked = textStyle.Bold;
            italicCheckBox.Checked = textStyle.Italic;
            underlineCheckBox.Checked = textStyle.Underline;
            strikeoutCheckBox.Checked = textStyle.Strikeout;
            colorComboBox.SelectedColor = textStyle.GetForeColor();
            // Clears any edit flag left over from the previously loaded style.
            WasChanged = false;
            suppressEvents = false;
        }
    }

    public string LocalizedFormName => "TextStyleEditor";

    public TextStyleEditor()
    {
        // The DropDown style also allows typing a name that is not among the installed families
        // listed here.
        fontNameComboBox.Items.AddRange(FontFamily.Families.Select(f => (object)f.Name).ToArray());
        var layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
        layout.Controls.Add(new Label { Name = "fontLabel", Text = "Font", AutoSize = true }, 0, 0);
        layout.Controls.Add(fontNameComboBox, 1, 0);
        layout.Controls.Add(new Label { Name = "sizeLabel", Text = "Size", AutoSize = true }, 0, 1);
        layout.Controls.Add(fontSizeNumericUpDown, 1, 1);
        layout.Controls.Add(new Label { Name = "colorLabel", Text = "Color", AutoSize = true }, 0, 2);
        layout.Controls.Add(colorComboBox, 1, 2);
        layout.Controls.Add(boldCheckBox, 1, 3);
        layout.Controls.Add(italicCheckBox, 1, 4);
        layout.Controls.Add(underlineCheckBox, 1, 5);
        layout.Controls.Add(strikeoutCheckBox, 1, 6);
        Controls.Add(layout);

        // Any edit to the name, size, style boxes or colour takes the same path:
        // OnTextStyleChanged, which checks suppressEvents.
        fontNameComboBox.TextChanged += (s, e) => OnTextStyleChanged(EventArgs.Empty);
        fontSizeNumericUpDown.ValueChanged += (s, e) => OnTextStyleChanged(EventArgs.Empty);
        foreach (CheckBox checkBox in new[] { boldCheckBox, italicCheckBox, underlineCheckBox, strikeoutCheckBox })
            checkBox.CheckedChanged += (s, e) => OnTextStyleChanged(EventArgs.Empty);
        colorComboBox.SelectedColorChanged += (s, e) => OnTextStyleChanged(EventArgs.Empty);
    }

    protected virtual void OnTextStyleChanged(EventArgs e)
    {
        // Edits made by the TextStyle setter stop here, so they neither mark a change nor notify
        // listeners.
        if (suppressEvents)
            return;
        WasChanged = true;
        TextStyleChanged?.Invoke(this, e);
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer sl = Localizer.Instance.GetControlLocalizer(this);
        sl.AutoLocalizeControl(this);
        return sl;
    }
}
