namespace GarreTix.Controls.MultiValueComboBoxControl;

partial class MultiValueComboBoxPicker
{
    private System.ComponentModel.IContainer? components = null;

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
        multiValueComboBox = new ElleRen.Controls.MultiValueComboBoxControl.MultiValueComboBox();
        choiceButton = new System.Windows.Forms.Button();
        SuspendLayout();
        // 
        // multiValueComboBox
        // 
        multiValueComboBox.AllowCustomValues = true;
        multiValueComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        multiValueComboBox.BackColor = System.Drawing.SystemColors.Window;
        multiValueComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        multiValueComboBox.DisplayMember = null;
        multiValueComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
        multiValueComboBox.DropDownWidth = 0;
        multiValueComboBox.ItemOffset = 3;
        multiValueComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
        multiValueComboBox.Location = new System.Drawing.Point(0, 0);
        multiValueComboBox.Name = "multiValueComboBox";
        multiValueComboBox.SelectionLength = 0;
        multiValueComboBox.SelectionStart = 0;
        multiValueComboBox.ShowBorder = true;
        multiValueComboBox.Size = new System.Drawing.Size(350, 39);
        multiValueComboBox.TabIndex = 0;
        multiValueComboBox.UseDefaultTheme = true;
        multiValueComboBox.ValueMember = null;
        multiValueComboBox.SelectedItemsChanged += new System.EventHandler(MultiValueComboBox_SelectedItemsChanged);
        // 
        // choiceButton
        // 
        choiceButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Right;
        choiceButton.Location = new System.Drawing.Point(356, 0);
        choiceButton.Name = "choiceButton";
        choiceButton.Size = new System.Drawing.Size(26, 39);
        choiceButton.TabIndex = 1;
        choiceButton.Text = "...";
        choiceButton.UseVisualStyleBackColor = true;
        choiceButton.Click += new System.EventHandler(ChoiceButton_Click);
        // 
        // MultiValueComboBoxPicker
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        Controls.Add(multiValueComboBox);
        Controls.Add(choiceButton);
        Name = "MultiValueComboBoxPicker";
        Size = new System.Drawing.Size(385, 39);
        ResumeLayout(false);
    }

    private ElleRen.Controls.MultiValueComboBoxControl.MultiValueComboBox multiValueComboBox = null!;
    private System.Windows.Forms.Button choiceButton = null!;
}
