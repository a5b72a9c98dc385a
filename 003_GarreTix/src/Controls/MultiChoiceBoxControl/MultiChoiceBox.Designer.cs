namespace GarreTix.Controls.MultiChoiceBoxControl;

partial class MultiChoiceBox
{
    private System.ComponentModel.IContainer? components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        textBox = new System.Windows.Forms.TextBox();
        SuspendLayout();
        // 
        // textBox
        // 
        textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        textBox.Location = new System.Drawing.Point(136, 3);
        textBox.Name = "textBox";
        textBox.Size = new System.Drawing.Size(117, 13);
        textBox.TabIndex = 0;
        textBox.Visible = false;
        // 
        // MultiChoiceBox
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        Controls.Add(textBox);
        Name = "MultiChoiceBox";
        Size = new System.Drawing.Size(253, 28);
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.TextBox textBox = null!;
}
