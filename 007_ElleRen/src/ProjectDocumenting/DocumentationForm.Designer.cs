using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.ProjectDocumenting
{
    partial class DocumentationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DocumentEditorControl documentationEditorControl;
        private SplitContainer splitContainer;
        private Label titleLabel;
        private EnhancedListBox documentsListBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentationForm));
            this.splitContainer = new SplitContainer();
            this.documentsListBox = new EnhancedListBox();
            this.documentationEditorControl = new DocumentEditorControl();
            this.titleLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.documentsListBox);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.documentationEditorControl);
            this.splitContainer.Panel2.Controls.Add(this.titleLabel);
            this.splitContainer.Size = new Size(815, 604);
            this.splitContainer.SplitterDistance = 337;
            this.splitContainer.TabIndex = 6;
            // 
            // documentsListBox
            // 
            this.documentsListBox.BackColor = Color.White;
            this.documentsListBox.BorderStyle = BorderStyle.FixedSingle;
            this.documentsListBox.CheckOnClick = false;
            this.documentsListBox.Dock = DockStyle.Fill;
            this.documentsListBox.BasicItemHeight = 40;
            this.documentsListBox.Location = new Point(0, 25);
            this.documentsListBox.Name = "documentsListBox";
            this.documentsListBox.ScrollY = 0;
            this.documentsListBox.SelectedIndex = -1;
            this.documentsListBox.ShowCheckBoxes = false;
            this.documentsListBox.Size = new Size(337, 579);
            this.documentsListBox.TabIndex = 4;
            this.documentsListBox.ItemSelected += new System.EventHandler(this.DocumentsListBox_ItemSelected);
            // 
            // documentationEditorControl
            // 
            this.documentationEditorControl.AllowDrop = true;
            this.documentationEditorControl.ApplicationProcessor = null;
            this.documentationEditorControl.Dock = DockStyle.Fill;
            this.documentationEditorControl.IsTemplate = false;
            this.documentationEditorControl.Location = new Point(0, 23);
            this.documentationEditorControl.Name = "documentationEditorControl";
            this.documentationEditorControl.Size = new Size(474, 581);
            this.documentationEditorControl.TabIndex = 4;
            this.documentationEditorControl.Visible = false;
            this.documentationEditorControl.WasChanged = false;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = Color.DodgerBlue;
            this.titleLabel.BorderStyle = BorderStyle.FixedSingle;
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.ForeColor = Color.Black;
            this.titleLabel.Location = new Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(474, 23);
            this.titleLabel.TabIndex = 5;
            this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DocumentationForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(815, 604);
            this.Controls.Add(this.splitContainer);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Location = new Point(0, 0);
            this.Name = "DocumentationForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Documentation";
            this.FormClosed += new FormClosedEventHandler(this.DocumentationForm_FormClosed);
            this.Load += new System.EventHandler(this.DocumentationForm_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
