using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using GarreTix.Common.Lists;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Icons;
using GarreTix.Controls.ThemedControls;
using ElleRen.ProjectTreeCreation.Strategies;

namespace ElleRen.Controls.FormattedTextEditor.Dialogs
{
    partial class LinkForm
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
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.flowEventRadioButton = new System.Windows.Forms.RadioButton();
            this.elementRadioButton = new System.Windows.Forms.RadioButton();
            this.flowEventsFastTree = new GarreTix.Controls.FastTree.FastTree();
            this.useCaseComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.useCaseLabel = new System.Windows.Forms.Label();
            this.stepPanel = new System.Windows.Forms.Panel();
            this.linkedObjectTypePanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.captionLabel = new System.Windows.Forms.Label();
            this.captionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.elementPanel = new System.Windows.Forms.Panel();
            this.elementTree = new GarreTix.Controls.FastTree.FastTree();
            this.stepPanel.SuspendLayout();
            this.linkedObjectTypePanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.elementPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(233, 36);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(314, 36);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // flowEventRadioButton
            // 
            this.flowEventRadioButton.AutoSize = true;
            this.flowEventRadioButton.Location = new System.Drawing.Point(174, 0);
            this.flowEventRadioButton.Name = "flowEventRadioButton";
            this.flowEventRadioButton.Size = new System.Drawing.Size(132, 17);
            this.flowEventRadioButton.TabIndex = 1;
            this.flowEventRadioButton.TabStop = true;
            this.flowEventRadioButton.Text = "##UseCaseFlowEvent";
            this.flowEventRadioButton.UseVisualStyleBackColor = true;
            this.flowEventRadioButton.CheckedChanged += new System.EventHandler(this.StepRadioButton_CheckedChanged);
            // 
            // elementRadioButton
            // 
            this.elementRadioButton.AutoSize = true;
            this.elementRadioButton.Location = new System.Drawing.Point(0, 0);
            this.elementRadioButton.Name = "elementRadioButton";
            this.elementRadioButton.Size = new System.Drawing.Size(77, 17);
            this.elementRadioButton.TabIndex = 0;
            this.elementRadioButton.TabStop = true;
            this.elementRadioButton.Text = "##Element";
            this.elementRadioButton.UseVisualStyleBackColor = true;
            this.elementRadioButton.CheckedChanged += new System.EventHandler(this.ElementRadioButton_CheckedChanged);
            // 
            // flowEventsFastTree
            // 
            this.flowEventsFastTree.AllowDragNode = true;
            this.flowEventsFastTree.AllowDrop = true;
            this.flowEventsFastTree.AllowRename = false;
            this.flowEventsFastTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowEventsFastTree.BackColor = System.Drawing.SystemColors.Window;
            this.flowEventsFastTree.DefaultNodeIcon = null;
            this.flowEventsFastTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.flowEventsFastTree.ImageList = null;
            this.flowEventsFastTree.ItemHeight = 20;
            this.flowEventsFastTree.LevelOffset = 20;
            this.flowEventsFastTree.Location = new System.Drawing.Point(0, 30);
            this.flowEventsFastTree.Name = "flowEventsFastTree";
            this.flowEventsFastTree.SelectedNode = null;
            this.flowEventsFastTree.ShowCheckboxes = false;
            this.flowEventsFastTree.ShowSearchBox = true;
            this.flowEventsFastTree.Size = new System.Drawing.Size(389, 240);
            this.flowEventsFastTree.TabIndex = 2;
            this.flowEventsFastTree.AfterSelect += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.FlowEventsFastTree_AfterSelect);
            // 
            // useCaseComboBox
            // 
            this.useCaseComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.useCaseComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.useCaseComboBox.Location = new System.Drawing.Point(108, 3);
            this.useCaseComboBox.Name = "useCaseComboBox";
            this.useCaseComboBox.Size = new System.Drawing.Size(281, 21);
            this.useCaseComboBox.TabIndex = 1;
            this.useCaseComboBox.SelectedIndexChanged += new System.EventHandler(this.UseCaseComboBox_SelectedIndexChanged);
            // 
            // useCaseLabel
            // 
            this.useCaseLabel.AutoSize = true;
            this.useCaseLabel.Location = new System.Drawing.Point(-3, 6);
            this.useCaseLabel.Name = "useCaseLabel";
            this.useCaseLabel.Size = new System.Drawing.Size(64, 13);
            this.useCaseLabel.TabIndex = 0;
            this.useCaseLabel.Text = "##UseCase";
            // 
            // stepPanel
            // 
            this.stepPanel.Controls.Add(this.flowEventsFastTree);
            this.stepPanel.Controls.Add(this.useCaseLabel);
            this.stepPanel.Controls.Add(this.useCaseComboBox);
            this.stepPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepPanel.Location = new System.Drawing.Point(12, 40);
            this.stepPanel.Name = "stepPanel";
            this.stepPanel.Size = new System.Drawing.Size(389, 270);
            this.stepPanel.TabIndex = 2;
            this.stepPanel.Visible = false;
            // 
            // linkedObjectTypePanel
            // 
            this.linkedObjectTypePanel.Controls.Add(this.elementRadioButton);
            this.linkedObjectTypePanel.Controls.Add(this.flowEventRadioButton);
            this.linkedObjectTypePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkedObjectTypePanel.Location = new System.Drawing.Point(12, 12);
            this.linkedObjectTypePanel.Name = "linkedObjectTypePanel";
            this.linkedObjectTypePanel.Size = new System.Drawing.Size(389, 28);
            this.linkedObjectTypePanel.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.captionLabel);
            this.panel2.Controls.Add(this.captionTextBox);
            this.panel2.Controls.Add(this.cancelButton);
            this.panel2.Controls.Add(this.okButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(12, 310);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(389, 59);
            this.panel2.TabIndex = 10;
            // 
            // captionLabel
            // 
            this.captionLabel.AutoSize = true;
            this.captionLabel.Location = new System.Drawing.Point(3, 10);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(57, 13);
            this.captionLabel.TabIndex = 6;
            this.captionLabel.Text = "##Caption";
            // 
            // captionTextBox
            // 
            this.captionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.captionTextBox.Location = new System.Drawing.Point(90, 7);
            this.captionTextBox.Name = "captionTextBox";
            this.captionTextBox.Size = new System.Drawing.Size(299, 20);
            this.captionTextBox.TabIndex = 5;
            // 
            // elementPanel
            // 
            this.elementPanel.Controls.Add(this.elementTree);
            this.elementPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementPanel.Location = new System.Drawing.Point(12, 40);
            this.elementPanel.Name = "elementPanel";
            this.elementPanel.Size = new System.Drawing.Size(389, 270);
            this.elementPanel.TabIndex = 11;
            // 
            // elementTree
            // 
            this.elementTree.AllowDragNode = true;
            this.elementTree.AllowDrop = true;
            this.elementTree.AllowRename = false;
            this.elementTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementTree.BackColor = System.Drawing.SystemColors.Window;
            this.elementTree.DefaultNodeIcon = null;
            this.elementTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.elementTree.ImageList = null;
            this.elementTree.ItemHeight = 20;
            this.elementTree.LevelOffset = 20;
            this.elementTree.Location = new System.Drawing.Point(0, 0);
            this.elementTree.Name = "elementTree";
            this.elementTree.SelectedNode = null;
            this.elementTree.ShowCheckboxes = false;
            this.elementTree.ShowSearchBox = true;
            this.elementTree.Size = new System.Drawing.Size(389, 270);
            this.elementTree.TabIndex = 10;
            this.elementTree.AfterSelect += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.ElementTree_AfterSelect);
            // 
            // LinkForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(413, 381);
            this.Controls.Add(this.elementPanel);
            this.Controls.Add(this.stepPanel);
            this.Controls.Add(this.linkedObjectTypePanel);
            this.Controls.Add(this.panel2);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinkForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LinkForm";
            this.stepPanel.ResumeLayout(false);
            this.stepPanel.PerformLayout();
            this.linkedObjectTypePanel.ResumeLayout(false);
            this.linkedObjectTypePanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.elementPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Button okButton;
        private Button cancelButton;
        private RadioButton flowEventRadioButton;
        private RadioButton elementRadioButton;
        private FastTree flowEventsFastTree;
        private ThemedComboBox useCaseComboBox;
        private Label useCaseLabel;
        private Panel stepPanel;
        private Panel linkedObjectTypePanel;
        private Panel panel2;
        private Panel elementPanel;
        private FastTree elementTree;
        private Label captionLabel;
        private ThemedTextBox captionTextBox;
    }
}
