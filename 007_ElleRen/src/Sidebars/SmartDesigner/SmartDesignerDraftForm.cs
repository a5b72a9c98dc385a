/*
 * Shows a draft read-only in a code editor with one close button. The caller supplies the title,
 * text and caption.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.CodeEditorControl;
using GarreTix.Localization;
using ElleRen.Properties;

namespace ElleRen.Sidebars.SmartDesigner;

/// <summary>The final draft shown read-only in a modal dialog.</summary>
public sealed class SmartDesignerDraftForm : DialogForm
{
    private CodeEditor content;
    private Button close;

    public SmartDesignerDraftForm(string title, string draft, string closeCaption)
    {
        InitializeComponent();
        Text = title;
        content.Text = draft;
        close.Text = closeCaption;
        ActiveControl = close;
    }

    /// <summary>
    /// Both Enter and Escape trigger the close button, so the dialog always returns Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        Name = "SmartDesignerDraftForm"; AutoScaleMode = AutoScaleMode.None; StartPosition = FormStartPosition.CenterParent; ShowIcon = false; MinimizeBox = false;
        ClientSize = new Size(660, 540); MinimumSize = new Size(380, 300);
        content = new CodeEditor { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.IBeam, IsReadOnly = true, DisplayLineNumbers = false, DistinguishEvenLines = false, Margin = Padding.Empty, Font = Settings.Default.SourceCodeFont };
        close = new Button { AutoSize = true, MinimumSize = new Size(88, 28), DialogResult = DialogResult.Cancel };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Margin = new Padding(0, 10, 0, 0) };
        buttons.Controls.Add(close);
        var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2, Padding = new Padding(12) };
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.Controls.Add(content, 0, 0);
        layout.Controls.Add(buttons, 0, 1);
        Controls.Add(layout);
        AcceptButton = CancelButton = close;
    }
}
