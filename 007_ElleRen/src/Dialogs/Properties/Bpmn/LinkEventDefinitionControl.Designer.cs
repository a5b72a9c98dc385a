namespace ElleRen.Dialogs.Properties.Bpmn;
public partial class LinkEventDefinitionControl
{
  private System.ComponentModel.IContainer components = null;

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Component Designer generated code

  private void InitializeComponent()
  {
    this.conditionLabel = new System.Windows.Forms.Label();
    this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
    this.SuspendLayout();
    //
    // conditionLabel
    //
    this.conditionLabel.AutoSize = true;
    this.conditionLabel.Location = new System.Drawing.Point(0, 6);
    this.conditionLabel.Name = "conditionLabel";
    this.conditionLabel.Size = new System.Drawing.Size(49, 13);
    this.conditionLabel.TabIndex = 0;
    this.conditionLabel.Text = "##Name";
    //
    // nameTextBox
    //
    this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.nameTextBox.Location = new System.Drawing.Point(118, 3);
    this.nameTextBox.Name = "nameTextBox";
    this.nameTextBox.Size = new System.Drawing.Size(238, 20);
    this.nameTextBox.TabIndex = 1;
    //
    // LinkEventDefinitionControl
    //
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.AutoScroll = true;
    this.Controls.Add(this.nameTextBox);
    this.Controls.Add(this.conditionLabel);
    this.Name = "LinkEventDefinitionControl";
    this.Size = new System.Drawing.Size(359, 40);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion

  private System.Windows.Forms.Label conditionLabel;
  private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
}
