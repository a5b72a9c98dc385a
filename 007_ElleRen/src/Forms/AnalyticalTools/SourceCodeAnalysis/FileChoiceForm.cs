/*
 * A modal dialog that shows a source-code file picker above OK and Cancel buttons; each button
 * carries a DialogResult that closes the dialog, and Enter and Escape reach them through
 * AcceptButton and CancelButton.
 */
using GarreTix.Controls.Base;

namespace ElleRen.Forms.AnalyticalTools.SourceCodeAnalysis;

public class FileChoiceForm : DialogForm
{
    /// <summary>
    /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button okButton;
    private Dialogs.Importing.SourceCode.SourceCodeFilesPicker sourceCodeFilesPicker;

    public override string LocalizedFormName => "SourceCodeFileChoice";

    public FileChoiceForm()
    {
        InitializeComponent();
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            sourceCodeFilesPicker = new Dialogs.Importing.SourceCode.SourceCodeFilesPicker();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(356, 371);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(93, 23);
            cancelButton.TabIndex = 4;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(257, 371);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(93, 23);
            okButton.TabIndex = 3;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // sourceCodeFilesPicker
            // 
            sourceCodeFilesPicker.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            sourceCodeFilesPicker.Location = new System.Drawing.Point(12, 12);
            sourceCodeFilesPicker.Name = "sourceCodeFilesPicker";
            sourceCodeFilesPicker.Size = new System.Drawing.Size(437, 353);
            sourceCodeFilesPicker.TabIndex = 5;
            // 
            // FileChoiceForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(461, 406);
            Controls.Add(sourceCodeFilesPicker);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FileChoiceForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "FileChoiceDialog";
            ResumeLayout(false);

    }

    #endregion
}
