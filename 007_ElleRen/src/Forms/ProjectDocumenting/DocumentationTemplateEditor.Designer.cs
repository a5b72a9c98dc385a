namespace ElleRen.Forms.ProjectDocumenting
{
    partial class DocumentationTemplateEditor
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
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentationTemplateEditor));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.codeTabPage = new System.Windows.Forms.TabPage();
            this.codeEditor = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            this.formattedTextsTabPage = new System.Windows.Forms.TabPage();
            this.formattedTextsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.tabControl.SuspendLayout();
            this.codeTabPage.SuspendLayout();
            this.formattedTextsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.codeTabPage);
            this.tabControl.Controls.Add(this.formattedTextsTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 25);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(681, 464);
            this.tabControl.TabIndex = 2;
            // 
            // codeTabPage
            // 
            this.codeTabPage.Controls.Add(this.codeEditor);
            this.codeTabPage.Location = new System.Drawing.Point(4, 22);
            this.codeTabPage.Name = "codeTabPage";
            this.codeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.codeTabPage.Size = new System.Drawing.Size(673, 438);
            this.codeTabPage.TabIndex = 0;
            this.codeTabPage.Text = "##Code";
            this.codeTabPage.UseVisualStyleBackColor = true;
            // 
            // codeEditor
            // 
            this.codeEditor.BackColor = System.Drawing.SystemColors.Window;
            this.codeEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.codeEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.codeEditor.DisplayLineNumbers = false;
            this.codeEditor.DistinguishEvenLines = false;
            this.codeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeEditor.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.codeEditor.IsReadOnly = false;
            this.codeEditor.LineNumberColumnSize = 6;
            this.codeEditor.Location = new System.Drawing.Point(3, 28);
            this.codeEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.codeEditor.Name = "codeEditor";
            this.codeEditor.PreserveOffset = true;
            this.codeEditor.Size = new System.Drawing.Size(667, 407);
            this.codeEditor.SpacesPerTab = 4;
            this.codeEditor.TabIndex = 2;
            this.codeEditor.WasChanged = false;
            this.codeEditor.ScreenFormatting += new GarreTix.Controls.CodeEditorControl.CodeEditor.ScreenFormattingEventHandler(this.codeEditor_ScreenFormatting);
            this.codeEditor.TextChanged += new GarreTix.Controls.CodeEditorControl.CodeEditor.TextChangedEventHandler(this.codeEditor_TextChanged);
            this.codeEditor.PreProcessCmdKey += new System.Windows.Forms.KeyEventHandler(this.codeEditor_PreProcessCmdKey);
            this.codeEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.codeEditor_KeyDown);
            this.codeEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.codeEditor_KeyPress);
            this.codeEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.codeEditor_MouseDown);
            // 
            // formattedTextsTabPage
            // 
            this.formattedTextsTabPage.Controls.Add(this.formattedTextsGrid);
            this.formattedTextsTabPage.Location = new System.Drawing.Point(4, 22);
            this.formattedTextsTabPage.Name = "formattedTextsTabPage";
            this.formattedTextsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.formattedTextsTabPage.Size = new System.Drawing.Size(673, 463);
            this.formattedTextsTabPage.TabIndex = 1;
            this.formattedTextsTabPage.Text = "##FormattedTexts";
            this.formattedTextsTabPage.UseVisualStyleBackColor = true;
            // 
            // formattedTextsGrid
            // 
            this.formattedTextsGrid.AllowAddNewRow = false;
            this.formattedTextsGrid.AllowColumnDrag = false;
            this.formattedTextsGrid.AllowDeleteRow = false;
            this.formattedTextsGrid.AllowEditing = true;
            this.formattedTextsGrid.AllowMultiSelect = false;
            this.formattedTextsGrid.AllowRowDrag = false;
            this.formattedTextsGrid.AllowRowResizing = false;
            this.formattedTextsGrid.AllowSort = true;
            this.formattedTextsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.formattedTextsGrid.ColumnAutoSize = false;
            this.formattedTextsGrid.DefaultRowHeight = 25;
            this.formattedTextsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formattedTextsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.SelectedCell;
            this.formattedTextsGrid.ExtendLastColumn = false;
            this.formattedTextsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.formattedTextsGrid.FixedColumns = 1;
            this.formattedTextsGrid.FixedRows = 1;
            this.formattedTextsGrid.Location = new System.Drawing.Point(3, 28);
            this.formattedTextsGrid.Name = "formattedTextsGrid";
            this.formattedTextsGrid.OffsetOnlyTreeColumn = false;
            this.formattedTextsGrid.ShowColumnLines = true;
            this.formattedTextsGrid.ShowRowLines = true;
            this.formattedTextsGrid.Size = new System.Drawing.Size(667, 432);
            this.formattedTextsGrid.TabIndex = 0;
            this.formattedTextsGrid.VerticalTextInColumns = false;
            this.formattedTextsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.formattedTextsGrid_CellEdited);
            this.formattedTextsGrid.EditorShowing += new GarreTix.Controls.FastGrid.FastGrid.EditorShowingEventHandler(this.formattedTextsGrid_EditorShowing);
            // 
            // DocumentationTemplateEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Name = "DocumentationTemplateEditor";
            this.Size = new System.Drawing.Size(681, 489);
            this.tabControl.ResumeLayout(false);
            this.codeTabPage.ResumeLayout(false);
            this.codeTabPage.PerformLayout();
            this.formattedTextsTabPage.ResumeLayout(false);
            this.formattedTextsTabPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage codeTabPage;
        private GarreTix.Controls.CodeEditorControl.CodeEditor codeEditor;
        private System.Windows.Forms.TabPage formattedTextsTabPage;
        private GarreTix.Controls.FastGrid.FastGrid formattedTextsGrid;
    }
}
