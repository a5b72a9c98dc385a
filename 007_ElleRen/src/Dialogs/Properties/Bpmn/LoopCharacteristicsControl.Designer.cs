namespace ElleRen.Dialogs.Properties.Bpmn
{
    partial class LoopCharacteristicsControl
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
            this.loopTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.loopTypeLabel = new System.Windows.Forms.Label();
            this.multiInstanceLoopCharacteristicsControl = new ElleRen.Dialogs.Properties.Bpmn.MultiInstanceLoopCharacteristicsControl();
            this.standardLoopCharacteristicsControl = new ElleRen.Dialogs.Properties.Bpmn.StandardLoopCharacteristicsControl();
            this.SuspendLayout();
            // 
            // loopTypeComboBox
            // 
            this.loopTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loopTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.loopTypeComboBox.Location = new System.Drawing.Point(136, 0);
            this.loopTypeComboBox.Name = "loopTypeComboBox";
            this.loopTypeComboBox.Size = new System.Drawing.Size(280, 21);
            this.loopTypeComboBox.TabIndex = 4;
            this.loopTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.loopTypeComboBox_SelectedIndexChanged);
            // 
            // loopTypeLabel
            // 
            this.loopTypeLabel.AutoSize = true;
            this.loopTypeLabel.Location = new System.Drawing.Point(3, 3);
            this.loopTypeLabel.Name = "loopTypeLabel";
            this.loopTypeLabel.Size = new System.Drawing.Size(69, 13);
            this.loopTypeLabel.TabIndex = 3;
            this.loopTypeLabel.Text = "##LoopType";
            // 
            // multiInstanceLoopCharacteristicsControl
            // 
            this.multiInstanceLoopCharacteristicsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.multiInstanceLoopCharacteristicsControl.Location = new System.Drawing.Point(0, 27);
            this.multiInstanceLoopCharacteristicsControl.Name = "multiInstanceLoopCharacteristicsControl";
            this.multiInstanceLoopCharacteristicsControl.Size = new System.Drawing.Size(416, 165);
            this.multiInstanceLoopCharacteristicsControl.TabIndex = 6;
            // 
            // standardLoopCharacteristicsControl
            // 
            this.standardLoopCharacteristicsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.standardLoopCharacteristicsControl.Location = new System.Drawing.Point(0, 27);
            this.standardLoopCharacteristicsControl.Name = "standardLoopCharacteristicsControl";
            this.standardLoopCharacteristicsControl.Size = new System.Drawing.Size(419, 97);
            this.standardLoopCharacteristicsControl.TabIndex = 5;
            // 
            // LoopCharacteristicsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.multiInstanceLoopCharacteristicsControl);
            this.Controls.Add(this.standardLoopCharacteristicsControl);
            this.Controls.Add(this.loopTypeComboBox);
            this.Controls.Add(this.loopTypeLabel);
            this.Name = "LoopCharacteristicsControl";
            this.Size = new System.Drawing.Size(419, 311);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GarreTix.Controls.ThemedControls.ThemedComboBox loopTypeComboBox;
        private System.Windows.Forms.Label loopTypeLabel;
        private StandardLoopCharacteristicsControl standardLoopCharacteristicsControl;
        private MultiInstanceLoopCharacteristicsControl multiInstanceLoopCharacteristicsControl;
    }
}
