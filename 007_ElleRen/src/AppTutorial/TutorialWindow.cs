/*
 * Borderless, always-on-top dark form that shows the current tutorial instruction with a Cancel
 * button. TutorialProcessor sets its text and moves it beside the target control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.AppTutorial
{
    public  class TutorialWindow : Form
    {
        private Label instructionLabel;
        private Button cancelButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public TutorialWindow()
        {
            InitializeComponent();
        }

        public void SetInstruction(string text)
        {
            this.instructionLabel.Text = text;
        }
        /// <summary>
        /// Places the form 10 pixels right of the target's right edge, aligned with its top: a
        /// target at screen (100, 200) with width 80 puts the form at (190, 200).
        /// </summary>
        public void PositionNearControl(ITutorialTarget control)
        {
            // Position the tutorial window near the target control
            var screenLocation = control.PointToScreen(new Point(0, 0));
            this.Location = new Point(screenLocation.X + control.Width + 10, screenLocation.Y);
        }
        /// <summary>
        /// Closes only this window; the processor is not told and keeps its state.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Close the tutorial window
            this.Close();
        }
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
            this.instructionLabel = new Label();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // instructionLabel
            // 
            this.instructionLabel.AutoSize = true;
            this.instructionLabel.Location = new System.Drawing.Point(12, 9);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(64, 15);
            this.instructionLabel.TabIndex = 3;
            this.instructionLabel.Text = "Instruction";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelButton.Location = new System.Drawing.Point(132, 55);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += CancelButton_Click;
            // 
            // TutorialWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(40, 40, 40);
            this.ClientSize = new System.Drawing.Size(219, 90);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.instructionLabel);
            this.ForeColor = Color.FromArgb(240, 240, 240);

            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "TutorialWindow";
            this.Text = "TutorialWindow";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
