using GarreTix.Controls.ThemedControls;

namespace ElleRen.Controls.ReferencePicker
{
    partial class ElementReferenceBox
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
            this.nameLabel = new System.Windows.Forms.Label();
            this.referenceComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.chooseButton = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.deleteButton = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.nameLabel.Location = new System.Drawing.Point(0, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(115, 23);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // referenceComboBox
            // 
            this.referenceComboBox.AutoCompleteFromDropDown = false;
            this.referenceComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.referenceComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.referenceComboBox.AutoHeight = false;
            this.referenceComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.referenceComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.referenceComboBox.ButtonSize = 20;
            this.referenceComboBox.CustomItemDrawing = false;
            this.referenceComboBox.DataSource = null;
            this.referenceComboBox.DisplayMember = null;
            this.referenceComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.referenceComboBox.DropDownHeight = 0;
            this.referenceComboBox.DropDownKind = default(GarreTix.Controls.ThemedControls.ComboBoxKind);
            this.referenceComboBox.DropDownWidth = 0;
            this.referenceComboBox.ItemCreationFunc = null;
            this.referenceComboBox.ItemHeight = null;
            this.referenceComboBox.ItemOffset = 3;
            this.referenceComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.referenceComboBox.Localizer = null;
            this.referenceComboBox.Location = new System.Drawing.Point(115, 0);
            this.referenceComboBox.MaxDropDownItems = 10;
            this.referenceComboBox.MaxLength = 32767;
            this.referenceComboBox.Name = "referenceComboBox";
            this.referenceComboBox.SelectedIndex = -1;
            this.referenceComboBox.SelectedItem = null;
            this.referenceComboBox.SelectedListItem = null;
            this.referenceComboBox.SelectedValue = null;
            this.referenceComboBox.SelectionLength = 0;
            this.referenceComboBox.SelectionStart = 0;
            this.referenceComboBox.ShowBorder = true;
            this.referenceComboBox.Size = new System.Drawing.Size(129, 23);
            this.referenceComboBox.TabIndex = 1;
            this.referenceComboBox.UseDefaultTheme = true;
            this.referenceComboBox.UseSystemTheme = true;
            this.referenceComboBox.ValueMember = null;
            this.referenceComboBox.SelectedIndexChanged += new System.EventHandler(this.ReferenceComboBox_SelectedIndexChanged);
            this.referenceComboBox.TextChanged += new System.EventHandler(this.ReferenceComboBox_TextChanged);
            this.referenceComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ReferenceComboBox_KeyDown);
            this.referenceComboBox.Leave += new System.EventHandler(this.ReferenceComboBox_Leave);
            // 
            // chooseButton
            // 
            this.chooseButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.chooseButton.Location = new System.Drawing.Point(28, 0);
            this.chooseButton.Name = "chooseButton";
            this.chooseButton.Size = new System.Drawing.Size(25, 23);
            this.chooseButton.TabIndex = 2;
            this.chooseButton.Text = "...";
            this.chooseButton.UseVisualStyleBackColor = true;
            this.chooseButton.Click += new System.EventHandler(this.ChooseButton_Click);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.deleteButton);
            this.panel.Controls.Add(this.chooseButton);
            this.panel.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel.Location = new System.Drawing.Point(244, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(53, 23);
            this.panel.TabIndex = 3;
            // 
            // deleteButton
            // 
            this.deleteButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.deleteButton.Location = new System.Drawing.Point(3, 0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(25, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "X";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // ElementReferenceBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.referenceComboBox);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.nameLabel);
            this.Name = "ElementReferenceBox";
            this.Size = new System.Drawing.Size(297, 23);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label nameLabel;
        private ThemedComboBox referenceComboBox;
        private System.Windows.Forms.Button chooseButton;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button deleteButton;
    }
}
