namespace ElleRen.ProjectDocumenting
{
    partial class DocumentationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentationForm));
            this.documentToolStrip = new System.Windows.Forms.ToolStrip();
            this.addDocumentToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteDocumentToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.autoGenerateToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.addNewTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.updateToolStripSplitButton = new System.Windows.Forms.ToolStripButton();
            this.exportToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportToRTFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToTXTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToOdtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.documentsListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.documentationEditorControl = new DocumentEditorControl();
            this.titleLabel = new System.Windows.Forms.Label();
            this.exportToDocxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // documentToolStrip
            // 
            this.documentToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDocumentToolStripButton,
            this.deleteDocumentToolStripButton,
            this.toolStripSeparator3,
            this.autoGenerateToolStripButton,
            this.updateToolStripSplitButton,
            this.exportToolStripButton});
            this.documentToolStrip.Location = new System.Drawing.Point(0, 0);
            this.documentToolStrip.Name = "documentToolStrip";
            this.documentToolStrip.Size = new System.Drawing.Size(337, 25);
            this.documentToolStrip.TabIndex = 3;
            // 
            // addDocumentToolStripButton
            // 
            this.addDocumentToolStripButton.Image = global::ElleRen.Properties.Resources.add;
            this.addDocumentToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addDocumentToolStripButton.Name = "addDocumentToolStripButton";
            this.addDocumentToolStripButton.Size = new System.Drawing.Size(63, 22);
            this.addDocumentToolStripButton.Text = "##Add";
            this.addDocumentToolStripButton.Click += new System.EventHandler(this.addDocumentToolStripButton_Click);
            // 
            // deleteDocumentToolStripButton
            // 
            this.deleteDocumentToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteDocumentToolStripButton.Image = global::ElleRen.Properties.Resources.Delete;
            this.deleteDocumentToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteDocumentToolStripButton.Name = "deleteDocumentToolStripButton";
            this.deleteDocumentToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.deleteDocumentToolStripButton.Text = "##Delete";
            this.deleteDocumentToolStripButton.Click += new System.EventHandler(this.deleteDocumentToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // autoGenerateToolStripButton
            // 
            this.autoGenerateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.autoGenerateToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewTemplateToolStripMenuItem,
            this.separatorToolStripMenuItem});
            this.autoGenerateToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("autoGenerateToolStripButton.Image")));
            this.autoGenerateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.autoGenerateToolStripButton.Name = "autoGenerateToolStripButton";
            this.autoGenerateToolStripButton.Size = new System.Drawing.Size(81, 22);
            this.autoGenerateToolStripButton.Text = "##Generate";
            this.autoGenerateToolStripButton.DropDownOpening += new System.EventHandler(this.autoGenerateToolStripButton_DropDownOpening);
            this.autoGenerateToolStripButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.autoGenerateToolStripButton_DropDownItemClicked);
            this.autoGenerateToolStripButton.Click += new System.EventHandler(this.autoGenerateToolStripButton_Click);
            // 
            // addNewTemplateToolStripMenuItem
            // 
            this.addNewTemplateToolStripMenuItem.Name = "addNewTemplateToolStripMenuItem";
            this.addNewTemplateToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.addNewTemplateToolStripMenuItem.Text = "##AddNewTemplate";
            this.addNewTemplateToolStripMenuItem.Click += new System.EventHandler(this.addNewTemplateToolStripMenuItem_Click);
            // 
            // separatorToolStripMenuItem
            // 
            this.separatorToolStripMenuItem.Name = "separatorToolStripMenuItem";
            this.separatorToolStripMenuItem.Size = new System.Drawing.Size(181, 6);
            this.separatorToolStripMenuItem.Tag = "TemplatesAfter";
            // 
            // updateToolStripSplitButton
            // 
            this.updateToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.updateToolStripSplitButton.Image = ((System.Drawing.Image)(resources.GetObject("updateToolStripSplitButton.Image")));
            this.updateToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.updateToolStripSplitButton.Name = "updateToolStripSplitButton";
            this.updateToolStripSplitButton.Size = new System.Drawing.Size(63, 22);
            this.updateToolStripSplitButton.Text = "##Update";
            this.updateToolStripSplitButton.Click += new System.EventHandler(this.updateToolStripSplitButton_Click);
            // 
            // exportToolStripButton
            // 
            this.exportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exportToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToDocxToolStripMenuItem,
            this.exportToRTFToolStripMenuItem,
            this.exportToPDFToolStripMenuItem,
            this.exportToHTMLToolStripMenuItem,
            this.exportToTXTToolStripMenuItem,
            this.exportToOdtToolStripMenuItem});
            this.exportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("exportToolStripButton.Image")));
            this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Size = new System.Drawing.Size(67, 22);
            this.exportToolStripButton.Text = "##Export";
            this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
            // 
            // exportToRTFToolStripMenuItem
            // 
            this.exportToRTFToolStripMenuItem.Name = "exportToRTFToolStripMenuItem";
            this.exportToRTFToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.exportToRTFToolStripMenuItem.Text = "##ExportToRtf";
            this.exportToRTFToolStripMenuItem.Click += new System.EventHandler(this.exportToRTFToolStripMenuItem_Click);
            // 
            // exportToPDFToolStripMenuItem
            // 
            this.exportToPDFToolStripMenuItem.Name = "exportToPDFToolStripMenuItem";
            this.exportToPDFToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.exportToPDFToolStripMenuItem.Text = "##ExportToPdf";
            this.exportToPDFToolStripMenuItem.Click += new System.EventHandler(this.exportToPDFToolStripMenuItem_Click);
            // 
            // exportToHTMLToolStripMenuItem
            // 
            this.exportToHTMLToolStripMenuItem.Name = "exportToHTMLToolStripMenuItem";
            this.exportToHTMLToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.exportToHTMLToolStripMenuItem.Text = "##ExportToHtml";
            this.exportToHTMLToolStripMenuItem.Click += new System.EventHandler(this.exportToHTMLToolStripMenuItem_Click);
            // 
            // exportToTXTToolStripMenuItem
            // 
            this.exportToTXTToolStripMenuItem.Name = "exportToTXTToolStripMenuItem";
            this.exportToTXTToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.exportToTXTToolStripMenuItem.Text = "##ExportToTxt";
            this.exportToTXTToolStripMenuItem.Click += new System.EventHandler(this.exportToTXTToolStripMenuItem_Click);
            // 
            // exportToOdtToolStripMenuItem
            // 
            this.exportToOdtToolStripMenuItem.Name = "exportToOdtToolStripMenuItem";
            this.exportToOdtToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.exportToOdtToolStripMenuItem.Text = "##ExportToOdt";
            this.exportToOdtToolStripMenuItem.Click += new System.EventHandler(this.exportToOdtToolStripMenuItem_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.documentsListBox);
            this.splitContainer.Panel1.Controls.Add(this.documentToolStrip);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.documentationEditorControl);
            this.splitContainer.Panel2.Controls.Add(this.titleLabel);
            this.splitContainer.Size = new System.Drawing.Size(815, 604);
            this.splitContainer.SplitterDistance = 337;
            this.splitContainer.TabIndex = 6;
            // 
            // documentsListBox
            // 
            this.documentsListBox.BackColor = System.Drawing.Color.White;
            this.documentsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.documentsListBox.CheckOnClick = false;
            this.documentsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentsListBox.ItemHeight = 40;
            this.documentsListBox.Location = new System.Drawing.Point(0, 25);
            this.documentsListBox.Name = "documentsListBox";
            this.documentsListBox.ScrollY = 0;
            this.documentsListBox.SelectedIndex = -1;
            this.documentsListBox.ShowCheckBoxes = false;
            this.documentsListBox.Size = new System.Drawing.Size(337, 579);
            this.documentsListBox.TabIndex = 4;
            this.documentsListBox.ItemSelected += new System.EventHandler(this.documentsListBox_ItemSelected);
            // 
            // documentationEditorControl
            // 
            this.documentationEditorControl.AllowDrop = true;
            this.documentationEditorControl.ApplicationProcessor = null;
            this.documentationEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentationEditorControl.IsTemplate = false;
            this.documentationEditorControl.Location = new System.Drawing.Point(0, 23);
            this.documentationEditorControl.Name = "documentationEditorControl";
            this.documentationEditorControl.Size = new System.Drawing.Size(474, 581);
            this.documentationEditorControl.TabIndex = 4;
            this.documentationEditorControl.Visible = false;
            this.documentationEditorControl.WasChanged = false;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.Color.DodgerBlue;
            this.titleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(474, 23);
            this.titleLabel.TabIndex = 5;
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // exportToDocxToolStripMenuItem
            // 
            this.exportToDocxToolStripMenuItem.Name = "exportToDocxToolStripMenuItem";
            this.exportToDocxToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.exportToDocxToolStripMenuItem.Text = "##ExportToDocx";
            this.exportToDocxToolStripMenuItem.Click += new System.EventHandler(this.exportToDocxToolStripMenuItem_Click);
            // 
            // DocumentationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(815, 604);
            this.Controls.Add(this.splitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DocumentationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Documentation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DocumentationForm_FormClosed);
            this.Load += new System.EventHandler(this.DocumentationForm_Load);
            this.documentToolStrip.ResumeLayout(false);
            this.documentToolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip documentToolStrip;
        private System.Windows.Forms.ToolStripButton addDocumentToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteDocumentToolStripButton;
        private DocumentEditorControl documentationEditorControl;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ToolStripButton updateToolStripSplitButton;
        private GarreTix.Controls.EnhancedList.EnhancedListBox documentsListBox;
        private System.Windows.Forms.ToolStripDropDownButton exportToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem exportToRTFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToPDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToHTMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToTXTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToOdtToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton autoGenerateToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem addNewTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToDocxToolStripMenuItem;
    }
}
