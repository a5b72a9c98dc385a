namespace ElleRen.Sidebars.FastEditor
{
    using ElleRen.Core.Projecting;

    partial class FastEditorSidebar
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.itemDefinitionText = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            this.itemDefinitionLabel = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemDefinitionText
            // 
            this.itemDefinitionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemDefinitionText.Location = new System.Drawing.Point(0, 21);
            this.itemDefinitionText.Margin = new System.Windows.Forms.Padding(4);
            this.itemDefinitionText.Name = "itemDefinitionText";
            this.itemDefinitionText.Size = new System.Drawing.Size(192, 32);
            this.itemDefinitionText.TabIndex = 2;
            this.itemDefinitionText.TextChanged += new GarreTix.Controls.CodeEditorControl.CodeEditor.TextChangedEventHandler(this.ItemDefinitionText_TextChanged);
            this.itemDefinitionText.Validated += new System.EventHandler(this.ItemDefinitionText_Validated);
            // 
            // itemDefinitionLabel
            // 
            this.itemDefinitionLabel.AutoSize = true;
            this.itemDefinitionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemDefinitionLabel.Location = new System.Drawing.Point(0, 0);
            this.itemDefinitionLabel.Margin = new System.Windows.Forms.Padding(4);
            this.itemDefinitionLabel.Name = "itemDefinitionLabel";
            this.itemDefinitionLabel.Padding = new System.Windows.Forms.Padding(4);
            this.itemDefinitionLabel.Size = new System.Drawing.Size(85, 21);
            this.itemDefinitionLabel.TabIndex = 3;
            this.itemDefinitionLabel.Text = "Item Definition:";
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(114, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.applyButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 53);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(192, 28);
            this.bottomPanel.TabIndex = 5;
            // 
            // FastEditorSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.itemDefinitionText);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.itemDefinitionLabel);
            this.Name = "FastEditorSidebar";
            this.Size = new System.Drawing.Size(192, 81);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private GarreTix.Controls.CodeEditorControl.CodeEditor itemDefinitionText;
        private System.Windows.Forms.Label itemDefinitionLabel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Panel bottomPanel;

	}
}
