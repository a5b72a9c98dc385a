using GarreTix.Controls.FastTree;
using GarreTix.Controls.ThemedControls;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.UseCases
{
    partial class FlowEventReferenceForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.flowEventsFastTree = new FastTree();
            this.selectionLabel = new Label();
            this.selectionTextBox = new ThemedTextBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(242, 343);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(323, 343);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // flowEventsFastTree
            // 
            this.flowEventsFastTree.AllowDragNode = true;
            this.flowEventsFastTree.AllowDrop = true;
            this.flowEventsFastTree.AllowMultipleNodesSelection = true;
            this.flowEventsFastTree.AllowRename = false;
            this.flowEventsFastTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowEventsFastTree.BackColor = SystemColors.Window;
            this.flowEventsFastTree.CheckAlsoNestedNodes = false;
            this.flowEventsFastTree.DefaultNodeIcon = null;
            this.flowEventsFastTree.ForeColor = SystemColors.WindowText;
            this.flowEventsFastTree.ImageList = null;
            this.flowEventsFastTree.ItemHeight = 20;
            this.flowEventsFastTree.LevelOffset = 20;
            this.flowEventsFastTree.Location = new Point(15, 15);
            this.flowEventsFastTree.Name = "flowEventsFastTree";
            this.flowEventsFastTree.SelectedNode = null;
            this.flowEventsFastTree.ShowCheckboxes = true;
            this.flowEventsFastTree.ShowHorizontalScrollbar = true;
            this.flowEventsFastTree.ShowSearchBox = true;
            this.flowEventsFastTree.Size = new Size(383, 294);
            this.flowEventsFastTree.TabIndex = 2;
            this.flowEventsFastTree.AfterSelect += new FastTree.NodeEventHandler(this.FlowEventsFastTree_AfterSelect);
            this.flowEventsFastTree.AfterCheck += new FastTree.NodeEventHandler(this.FlowEventsFastTree_AfterCheck);
            // 
            // selectionLabel
            // 
            this.selectionLabel.AutoSize = true;
            this.selectionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.selectionLabel.Location = new Point(12, 318);
            this.selectionLabel.Name = "selectionLabel";
            this.selectionLabel.Size = new Size(69, 15);
            this.selectionLabel.TabIndex = 6;
            this.selectionLabel.Text = "##Selection";
            // 
            // selectionTextBox
            // 
            this.selectionTextBox.AcceptsReturn = false;
            this.selectionTextBox.AcceptsTab = false;
            this.selectionTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.selectionTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.selectionTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.selectionTextBox.AutoHeight = true;
            this.selectionTextBox.BackColor = SystemColors.Window;
            this.selectionTextBox.BorderColor = SystemColors.WindowFrame;
            this.selectionTextBox.CharacterCasing = CharacterCasing.Normal;
            this.selectionTextBox.Location = new Point(99, 315);
            this.selectionTextBox.MaxLength = 32767;
            this.selectionTextBox.Modified = false;
            this.selectionTextBox.Multiline = false;
            this.selectionTextBox.Name = "selectionTextBox";
            this.selectionTextBox.PasswordChar = '\0';
            this.selectionTextBox.ReadOnly = true;
            this.selectionTextBox.ScrollBars = ScrollBars.None;
            this.selectionTextBox.SelectedText = "";
            this.selectionTextBox.SelectionLength = 0;
            this.selectionTextBox.SelectionStart = 0;
            this.selectionTextBox.ShowBorder = true;
            this.selectionTextBox.Size = new Size(299, 22);
            this.selectionTextBox.TabIndex = 5;
            this.selectionTextBox.TextAlign = HorizontalAlignment.Left;
            this.selectionTextBox.UseDefaultTheme = true;
            this.selectionTextBox.UseSystemPasswordChar = false;
            this.selectionTextBox.UseSystemTheme = true;
            this.selectionTextBox.WaterMarkText = "";
            this.selectionTextBox.WordWrap = true;
            // 
            // FlowEventReferenceForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(413, 381);
            this.Controls.Add(this.flowEventsFastTree);
            this.Controls.Add(this.selectionLabel);
            this.Controls.Add(this.selectionTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlowEventReferenceForm";
            this.Padding = new Padding(12);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ReferenceForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button okButton;
        private Button cancelButton;
        private FastTree flowEventsFastTree;
        private Label useCaseLabel;
        private Label selectionLabel;
        private ThemedTextBox selectionTextBox;
    }
}
