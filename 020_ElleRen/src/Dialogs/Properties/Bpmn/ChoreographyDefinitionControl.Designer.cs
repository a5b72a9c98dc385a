using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn {
  partial class ChoreographyDefinitionControl : ILocalizable {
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
            this.initiating1RadioButton = new System.Windows.Forms.RadioButton();
            this.initiating2RadioButton = new System.Windows.Forms.RadioButton();
            this.loopTypeLabel = new System.Windows.Forms.Label();
            this.loopTypeComboBox = new System.Windows.Forms.ComboBox();
            this.participant1ReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.participant2ReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // initiating1RadioButton
            // 
            this.initiating1RadioButton.AutoSize = true;
            this.initiating1RadioButton.Location = new System.Drawing.Point(121, 29);
            this.initiating1RadioButton.Name = "initiating1RadioButton";
            this.initiating1RadioButton.Size = new System.Drawing.Size(78, 17);
            this.initiating1RadioButton.TabIndex = 1;
            this.initiating1RadioButton.Text = "##Initiating";
            this.initiating1RadioButton.UseVisualStyleBackColor = true;
            this.initiating1RadioButton.CheckedChanged += new System.EventHandler(this.multiple1CheckBox_CheckedChanged);
            // 
            // initiating2RadioButton
            // 
            this.initiating2RadioButton.AutoSize = true;
            this.initiating2RadioButton.Location = new System.Drawing.Point(121, 78);
            this.initiating2RadioButton.Name = "initiating2RadioButton";
            this.initiating2RadioButton.Size = new System.Drawing.Size(78, 17);
            this.initiating2RadioButton.TabIndex = 3;
            this.initiating2RadioButton.Text = "##Initiating";
            this.initiating2RadioButton.UseVisualStyleBackColor = true;
            this.initiating2RadioButton.CheckedChanged += new System.EventHandler(this.multiple2CheckBox_CheckedChanged);
            // 
            // loopTypeLabel
            // 
            this.loopTypeLabel.AutoSize = true;
            this.loopTypeLabel.Location = new System.Drawing.Point(3, 104);
            this.loopTypeLabel.Name = "loopTypeLabel";
            this.loopTypeLabel.Size = new System.Drawing.Size(69, 13);
            this.loopTypeLabel.TabIndex = 4;
            this.loopTypeLabel.Text = "##LoopType";
            // 
            // loopTypeComboBox
            // 
            this.loopTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loopTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loopTypeComboBox.FormattingEnabled = true;
            this.loopTypeComboBox.Location = new System.Drawing.Point(121, 101);
            this.loopTypeComboBox.Name = "loopTypeComboBox";
            this.loopTypeComboBox.Size = new System.Drawing.Size(241, 21);
            this.loopTypeComboBox.TabIndex = 5;
            // 
            // participant1ReferenceBox
            // 
            this.participant1ReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.participant1ReferenceBox.Label = "##Participant1";
            this.participant1ReferenceBox.Location = new System.Drawing.Point(6, 3);
            this.participant1ReferenceBox.Name = "participant1ReferenceBox";
            this.participant1ReferenceBox.SelectedReference = null;
            this.participant1ReferenceBox.Size = new System.Drawing.Size(356, 23);
            this.participant1ReferenceBox.TabIndex = 0;
            // 
            // participant2ReferenceBox
            // 
            this.participant2ReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.participant2ReferenceBox.Label = "##Participant2";
            this.participant2ReferenceBox.Location = new System.Drawing.Point(6, 52);
            this.participant2ReferenceBox.Name = "participant2ReferenceBox";
            this.participant2ReferenceBox.SelectedReference = null;
            this.participant2ReferenceBox.Size = new System.Drawing.Size(356, 23);
            this.participant2ReferenceBox.TabIndex = 2;
            // 
            // ChoreographyDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.participant2ReferenceBox);
            this.Controls.Add(this.participant1ReferenceBox);
            this.Controls.Add(this.loopTypeComboBox);
            this.Controls.Add(this.loopTypeLabel);
            this.Controls.Add(this.initiating2RadioButton);
            this.Controls.Add(this.initiating1RadioButton);
            this.Name = "ChoreographyDefinitionControl";
            this.Size = new System.Drawing.Size(365, 148);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private SpecializedLocalizer localizer;
    private System.Windows.Forms.RadioButton initiating1RadioButton;
    private System.Windows.Forms.RadioButton initiating2RadioButton;
    private System.Windows.Forms.Label loopTypeLabel;
    private System.Windows.Forms.ComboBox loopTypeComboBox;
    private ElleRen.Controls.ReferencePicker.ElementReferenceBox participant1ReferenceBox;
    private ElleRen.Controls.ReferencePicker.ElementReferenceBox participant2ReferenceBox;
  }
}
