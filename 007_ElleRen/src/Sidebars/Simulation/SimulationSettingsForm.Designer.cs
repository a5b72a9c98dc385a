namespace ElleRen.Sidebars.Simulation
{
    partial class SimulationSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.runsNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.runsLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.maxStepsLabel = new System.Windows.Forms.Label();
            this.maxStepsPerRunNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.stepAnimationDurationLabel = new System.Windows.Forms.Label();
            this.animationStepDurationNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.msLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.runsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxStepsPerRunNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.animationStepDurationNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // runsNumericUpDown
            // 
            this.runsNumericUpDown.AutoHeight = true;
            this.runsNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.runsNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.runsNumericUpDown.ButtonSize = 20;
            this.runsNumericUpDown.DecimalPlaces = 0;
            this.runsNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.runsNumericUpDown.IsPercentage = false;
            this.runsNumericUpDown.Location = new System.Drawing.Point(174, 12);
            this.runsNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.runsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.runsNumericUpDown.Name = "runsNumericUpDown";
            this.runsNumericUpDown.ShowBorder = true;
            this.runsNumericUpDown.Size = new System.Drawing.Size(126, 22);
            this.runsNumericUpDown.TabIndex = 1;
            this.runsNumericUpDown.ThousandsSeparator = false;
            this.runsNumericUpDown.UseDefaultTheme = true;
            this.runsNumericUpDown.UseSystemTheme = true;
            this.runsNumericUpDown.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // runsLabel
            // 
            this.runsLabel.AutoSize = true;
            this.runsLabel.Location = new System.Drawing.Point(12, 14);
            this.runsLabel.Name = "runsLabel";
            this.runsLabel.Size = new System.Drawing.Size(47, 15);
            this.runsLabel.TabIndex = 0;
            this.runsLabel.Text = "##Runs";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(275, 125);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(194, 125);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // maxStepsLabel
            // 
            this.maxStepsLabel.AutoSize = true;
            this.maxStepsLabel.Location = new System.Drawing.Point(12, 42);
            this.maxStepsLabel.Name = "maxStepsLabel";
            this.maxStepsLabel.Size = new System.Drawing.Size(110, 15);
            this.maxStepsLabel.TabIndex = 2;
            this.maxStepsLabel.Text = "##MaxStepsPerRun";
            // 
            // maxStepsPerRunNumericUpDown
            // 
            this.maxStepsPerRunNumericUpDown.AutoHeight = true;
            this.maxStepsPerRunNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.maxStepsPerRunNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.maxStepsPerRunNumericUpDown.ButtonSize = 20;
            this.maxStepsPerRunNumericUpDown.DecimalPlaces = 0;
            this.maxStepsPerRunNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxStepsPerRunNumericUpDown.IsPercentage = false;
            this.maxStepsPerRunNumericUpDown.Location = new System.Drawing.Point(174, 40);
            this.maxStepsPerRunNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.maxStepsPerRunNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxStepsPerRunNumericUpDown.Name = "maxStepsPerRunNumericUpDown";
            this.maxStepsPerRunNumericUpDown.ShowBorder = true;
            this.maxStepsPerRunNumericUpDown.Size = new System.Drawing.Size(126, 22);
            this.maxStepsPerRunNumericUpDown.TabIndex = 3;
            this.maxStepsPerRunNumericUpDown.ThousandsSeparator = false;
            this.maxStepsPerRunNumericUpDown.UseDefaultTheme = true;
            this.maxStepsPerRunNumericUpDown.UseSystemTheme = true;
            this.maxStepsPerRunNumericUpDown.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // animationStepDurationLabel
            // 
            this.stepAnimationDurationLabel.AutoSize = true;
            this.stepAnimationDurationLabel.Location = new System.Drawing.Point(12, 70);
            this.stepAnimationDurationLabel.Name = "animationStepDurationLabel";
            this.stepAnimationDurationLabel.Size = new System.Drawing.Size(110, 15);
            this.stepAnimationDurationLabel.TabIndex = 4;
            this.stepAnimationDurationLabel.Text = "##StepAnimationDuration";
            // 
            // animationStepDurationNumericUpDown
            // 
            this.animationStepDurationNumericUpDown.AutoHeight = true;
            this.animationStepDurationNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.animationStepDurationNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.animationStepDurationNumericUpDown.ButtonSize = 20;
            this.animationStepDurationNumericUpDown.DecimalPlaces = 0;
            this.animationStepDurationNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.animationStepDurationNumericUpDown.IsPercentage = false;
            this.animationStepDurationNumericUpDown.Location = new System.Drawing.Point(174, 68);
            this.animationStepDurationNumericUpDown.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.animationStepDurationNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.animationStepDurationNumericUpDown.Name = "animationStepDurationNumericUpDown";
            this.animationStepDurationNumericUpDown.ShowBorder = true;
            this.animationStepDurationNumericUpDown.Size = new System.Drawing.Size(126, 22);
            this.animationStepDurationNumericUpDown.TabIndex = 5;
            this.animationStepDurationNumericUpDown.ThousandsSeparator = false;
            this.animationStepDurationNumericUpDown.UseDefaultTheme = true;
            this.animationStepDurationNumericUpDown.UseSystemTheme = true;
            this.animationStepDurationNumericUpDown.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // msLabel
            // 
            this.msLabel.AutoSize = true;
            this.msLabel.Location = new System.Drawing.Point(306, 70);
            this.msLabel.Name = "msLabel";
            this.msLabel.Size = new System.Drawing.Size(37, 15);
            this.msLabel.TabIndex = 8;
            this.msLabel.Text = "##Ms";
            // 
            // SimulationSettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(362, 160);
            this.Controls.Add(this.msLabel);
            this.Controls.Add(this.stepAnimationDurationLabel);
            this.Controls.Add(this.animationStepDurationNumericUpDown);
            this.Controls.Add(this.maxStepsLabel);
            this.Controls.Add(this.maxStepsPerRunNumericUpDown);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.runsLabel);
            this.Controls.Add(this.runsNumericUpDown);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimulationSettingsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SimulationSettingsForm";
            ((System.ComponentModel.ISupportInitialize)(this.runsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxStepsPerRunNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.animationStepDurationNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown runsNumericUpDown;
        private System.Windows.Forms.Label runsLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label maxStepsLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown maxStepsPerRunNumericUpDown;
        private System.Windows.Forms.Label msLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown themedNumericUpDown1;
        private System.Windows.Forms.Label stepAnimationDurationLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown animationStepDurationNumericUpDown;
    }
}
