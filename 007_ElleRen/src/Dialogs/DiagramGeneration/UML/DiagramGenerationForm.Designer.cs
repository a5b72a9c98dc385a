using System.Windows.Forms;
using GarreTix.Controls.CodeEditorControl;
using ElleRen.Controls.SpecialComboBoxes;
using System.Drawing;

namespace ElleRen.Dialogs.DiagramGeneration.UML
{
    partial class DiagramGenerationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CodeEditor inputTextBox;
        private Button okButton;
        private Button cancelButton;
        private Label definitionLabel;
        private System.Windows.Forms.Label diagramLabel;
        private DiagramTypeComboBox diagramTypeComboBox;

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
            this.inputTextBox = new CodeEditor();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.definitionLabel = new Label();
            this.diagramLabel = new System.Windows.Forms.Label();
            this.diagramTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.DiagramTypeComboBox();
            this.SuspendLayout();
            // 
            // inputTextBox
            // 
            this.inputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right));
            this.inputTextBox.BackColor = SystemColors.Window;
            this.inputTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.inputTextBox.DisplayLineNumbers = false;
            this.inputTextBox.DistinguishEvenLines = false;
            this.inputTextBox.EmptyContentPlaceholderText = null;
            this.inputTextBox.Font = new Font("Consolas", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.inputTextBox.ForeColor = SystemColors.WindowText;
            this.inputTextBox.IsReadOnly = false;
            this.inputTextBox.LineNumberColumnSize = 6;
            this.inputTextBox.Location = new Point(13, 72);
            this.inputTextBox.Margin = new Padding(4, 3, 4, 3);
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.PreserveOffset = false;
            this.inputTextBox.SearchMatchCase = false;
            this.inputTextBox.SearchMatchWholeWord = false;
            this.inputTextBox.Size = new Size(616, 376);
            this.inputTextBox.SpacesPerTab = 4;
            this.inputTextBox.TabIndex = 1;
            this.inputTextBox.WasChanged = false;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.Location = new Point(473, 454);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(554, 454);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // definitionLabel
            // 
            this.definitionLabel.AutoSize = true;
            this.definitionLabel.Location = new Point(12, 56);
            this.definitionLabel.Name = "definitionLabel";
            this.definitionLabel.Size = new Size(73, 15);
            this.definitionLabel.TabIndex = 0;
            this.definitionLabel.Text = "##Definition";
            // 
            // diagramLabel
            // 
            this.diagramLabel.AutoSize = true;
            this.diagramLabel.Location = new Point(12, 15);
            this.diagramLabel.Name = "diagramLabel";
            this.diagramLabel.Size = new Size(66, 15);
            this.diagramLabel.TabIndex = 4;
            this.diagramLabel.Text = "##Diagram";
            // 
            // diagramTypeComboBox
            // 
            this.diagramTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.diagramTypeComboBox.AutoCompleteFromDropDown = false;
            this.diagramTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.diagramTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.diagramTypeComboBox.AutoHeight = true;
            this.diagramTypeComboBox.BackColor = SystemColors.Window;
            this.diagramTypeComboBox.BorderColor = SystemColors.WindowFrame;
            this.diagramTypeComboBox.ButtonSize = 20;
            this.diagramTypeComboBox.CustomItemDrawing = false;
            this.diagramTypeComboBox.DataSource = null;
            this.diagramTypeComboBox.DefaultIcon = null;
            this.diagramTypeComboBox.DisplayMember = null;
            this.diagramTypeComboBox.DropDownHeight = 252;
            this.diagramTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Extended;
            this.diagramTypeComboBox.DropDownWidth = 0;
            this.diagramTypeComboBox.ItemCreationFunc = null;
            this.diagramTypeComboBox.ItemHeight = 25;
            this.diagramTypeComboBox.ItemOffset = 3;
            this.diagramTypeComboBox.ItemPadding = new Padding(2);
            this.diagramTypeComboBox.Location = new Point(115, 12);
            this.diagramTypeComboBox.MaxDropDownItems = 10;
            this.diagramTypeComboBox.MaxLength = 32767;
            this.diagramTypeComboBox.Name = "diagramTypeComboBox";
            this.diagramTypeComboBox.SelectedIndex = 0;
            this.diagramTypeComboBox.SelectionLength = 0;
            this.diagramTypeComboBox.SelectionStart = 0;
            this.diagramTypeComboBox.ShowAllDiagramsItem = false;
            this.diagramTypeComboBox.ShowBorder = true;
            this.diagramTypeComboBox.Size = new Size(514, 31);
            this.diagramTypeComboBox.TabIndex = 5;
            this.diagramTypeComboBox.UseDefaultTheme = true;
            this.diagramTypeComboBox.UseSystemTheme = true;
            this.diagramTypeComboBox.ValueMember = null;
            // 
            // DiagramGenerationForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(641, 489);
            this.Controls.Add(this.diagramLabel);
            this.Controls.Add(this.diagramTypeComboBox);
            this.Controls.Add(this.inputTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.definitionLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiagramGenerationForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DiagramGenerationForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
