/*
 * Three tabs edit the background color, the borders and the text style of a CellStyle. Assigning
 * CellStyle copies the given style and loads those parts into the editors. Reading it copies the
 * stored style again and overwrites the three parts with the editors' values, so any other
 * settings of the style pass through unchanged. The caller decides by the dialog result whether to
 * read CellStyle.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.Base;
using GarreTix.Controls.ColorCombo;

namespace ElleRen.Forms.ProjectDocumenting.Themes;

/// <summary>
/// Edits a cell style of a table style: background colour, borders and text style. The style
/// given is copied, so cancelling leaves it as it was; CellStyle returns the edited copy.
/// </summary>
public class CellStyleEditorDialog : DialogForm
{
    private readonly ColorComboBox backgroundColorComboBox = new ColorComboBox { Dock = DockStyle.Fill };
    private readonly BorderDefinitionEditor borderDefinitionEditor = new BorderDefinitionEditor { Dock = DockStyle.Fill };
    private readonly TextStyleEditor textStyleEditor = new TextStyleEditor { Dock = DockStyle.Fill, AutoScroll = true };
    /// <summary>
    /// Never null; holds the copy made by the setter, which is the base for everything this dialog
    /// does not edit.
    /// </summary>
    private CellStyle cellStyle = new CellStyle();

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CellStyle CellStyle
    {
        get
        {
            // Each read builds a new object, so two reads return different instances.
            var result = new CellStyle(cellStyle);
            result.BackgroundColor = backgroundColorComboBox.SelectedColor;
            result.Borders = borderDefinitionEditor.EditedBorders;
            result.TextStyle = textStyleEditor.TextStyle;
            return result;
        }
        set
        {
            // Null gives a default CellStyle, so the getter always has a base to copy.
            cellStyle = value == null ? new CellStyle() : new CellStyle(value);
            backgroundColorComboBox.SelectedColor = cellStyle.BackgroundColor;
            borderDefinitionEditor.EditedBorders = cellStyle.Borders;
            textStyleEditor.TextStyle = cellStyle.TextStyle;
        }
    }

    public override string LocalizedFormName => "CellStyleEditorDialog";

    public CellStyleEditorDialog()
    {
        Text = "Cell Style";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        ClientSize = new System.Drawing.Size(440, 520);

        var tabs = new TabControl { Dock = DockStyle.Fill };
        var backgroundPage = new TabPage { Name = "backgroundTabPage", Text = "Background" };
        // The color box sits in a 30-pixel strip at the top with 3 pixels of padding.
        backgroundPage.Controls.Add(new Panel { Dock = DockStyle.Top, Height = 30, Padding = new Padding(3), Controls = { backgroundColorComboBox } });
        var bordersPage = new TabPage { Name = "bordersTabPage", Text = "Borders" };
        bordersPage.Controls.Add(borderDefinitionEditor);
        var textPage = new TabPage { Name = "textTabPage", Text = "Text" };
        textPage.Controls.Add(textStyleEditor);
        tabs.TabPages.AddRange(new[] { backgroundPage, bordersPage, textPage });

        var okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
        var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
        // Flowing right to left, the first control added, Cancel, ends up at the right edge with
        // OK to its left.
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.Add(cancelButton);
        buttons.Controls.Add(okButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;

        // Docking handles the collection from its last control back, so the button bar takes the
        // bottom first and the tabs fill what remains; in the other order the tabs would cover the
        // buttons.
        Controls.Add(tabs);
        Controls.Add(buttons);
    }
}
