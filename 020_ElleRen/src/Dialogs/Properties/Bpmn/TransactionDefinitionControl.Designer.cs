using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.Bpmn {
  partial class TransactionDefinitionControl : ILocalizable {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.methodTextBox = new System.Windows.Forms.TextBox();
            this.methodLabel = new System.Windows.Forms.Label();
            this.urlRadioButton = new System.Windows.Forms.RadioButton();
            this.compensateRadioButton = new System.Windows.Forms.RadioButton();
            this.imageRadioButton = new System.Windows.Forms.RadioButton();
            this.storeRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // methodTextBox
            // 
            this.methodTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.methodTextBox.Location = new System.Drawing.Point(115, 3);
            this.methodTextBox.Name = "methodTextBox";
            this.methodTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.methodTextBox.Size = new System.Drawing.Size(213, 20);
            this.methodTextBox.TabIndex = 2;
            this.methodTextBox.TextChanged += new System.EventHandler(this.methodTextBox_TextChanged);
            // 
            // methodLabel
            // 
            this.methodLabel.AutoSize = true;
            this.methodLabel.Location = new System.Drawing.Point(3, 6);
            this.methodLabel.Name = "methodLabel";
            this.methodLabel.Size = new System.Drawing.Size(57, 13);
            this.methodLabel.TabIndex = 0;
            this.methodLabel.Text = "##Method";
            // 
            // urlRadioButton
            // 
            this.urlRadioButton.AutoSize = true;
            this.urlRadioButton.Location = new System.Drawing.Point(95, 6);
            this.urlRadioButton.Name = "urlRadioButton";
            this.urlRadioButton.Size = new System.Drawing.Size(14, 13);
            this.urlRadioButton.TabIndex = 1;
            this.urlRadioButton.TabStop = true;
            this.urlRadioButton.UseVisualStyleBackColor = true;
            // 
            // compensateRadioButton
            // 
            this.compensateRadioButton.AutoSize = true;
            this.compensateRadioButton.Location = new System.Drawing.Point(95, 29);
            this.compensateRadioButton.Name = "compensateRadioButton";
            this.compensateRadioButton.Size = new System.Drawing.Size(98, 17);
            this.compensateRadioButton.TabIndex = 3;
            this.compensateRadioButton.TabStop = true;
            this.compensateRadioButton.Text = "##Compensate";
            this.compensateRadioButton.UseVisualStyleBackColor = true;
            this.compensateRadioButton.CheckedChanged += new System.EventHandler(this.compensateRadioButton_CheckedChanged);
            // 
            // imageRadioButton
            // 
            this.imageRadioButton.AutoSize = true;
            this.imageRadioButton.Location = new System.Drawing.Point(95, 52);
            this.imageRadioButton.Name = "imageRadioButton";
            this.imageRadioButton.Size = new System.Drawing.Size(68, 17);
            this.imageRadioButton.TabIndex = 4;
            this.imageRadioButton.TabStop = true;
            this.imageRadioButton.Text = "##Image";
            this.imageRadioButton.UseVisualStyleBackColor = true;
            this.imageRadioButton.CheckedChanged += new System.EventHandler(this.imageRadioButton_CheckedChanged);
            // 
            // storeRadioButton
            // 
            this.storeRadioButton.AutoSize = true;
            this.storeRadioButton.Location = new System.Drawing.Point(95, 75);
            this.storeRadioButton.Name = "storeRadioButton";
            this.storeRadioButton.Size = new System.Drawing.Size(64, 17);
            this.storeRadioButton.TabIndex = 5;
            this.storeRadioButton.TabStop = true;
            this.storeRadioButton.Text = "##Store";
            this.storeRadioButton.UseVisualStyleBackColor = true;
            this.storeRadioButton.CheckedChanged += new System.EventHandler(this.storeRadioButton_CheckedChanged);
            // 
            // TransactionDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.storeRadioButton);
            this.Controls.Add(this.imageRadioButton);
            this.Controls.Add(this.compensateRadioButton);
            this.Controls.Add(this.urlRadioButton);
            this.Controls.Add(this.methodTextBox);
            this.Controls.Add(this.methodLabel);
            this.Name = "TransactionDefinitionControl";
            this.Size = new System.Drawing.Size(331, 103);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox methodTextBox;
    private System.Windows.Forms.Label methodLabel;
    private System.Windows.Forms.RadioButton urlRadioButton;
    private System.Windows.Forms.RadioButton compensateRadioButton;
    private System.Windows.Forms.RadioButton imageRadioButton;
    private System.Windows.Forms.RadioButton storeRadioButton;
  }
}
