namespace GarreTix.Controls.MultiValuePicker;

partial class ValuePickerControl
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
        searchTextBox = new System.Windows.Forms.TextBox();
        listBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
        SuspendLayout();
        // 
        // searchTextBox
        // 
        searchTextBox.Dock = System.Windows.Forms.DockStyle.Top;
        searchTextBox.Location = new System.Drawing.Point(1, 1);
        searchTextBox.Name = "searchTextBox";
        searchTextBox.Size = new System.Drawing.Size(245, 20);
        searchTextBox.TabIndex = 0;
        searchTextBox.TextChanged += new System.EventHandler(searchTextBox_TextChanged);
        // 
        // listBox
        // 
        listBox.BackColor = System.Drawing.Color.White;
        listBox.Dock = System.Windows.Forms.DockStyle.Fill;
        listBox.BasicItemHeight = 20;
        listBox.Location = new System.Drawing.Point(1, 21);
        listBox.Name = "listBox";
        listBox.SelectedIndex = -1;
        listBox.ShowCheckBoxes = false;
        listBox.Size = new System.Drawing.Size(245, 242);
        listBox.TabIndex = 1;
        listBox.Click += new System.EventHandler(listBox_Click);
        // 
        // ValuePickerControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        Controls.Add(listBox);
        Controls.Add(searchTextBox);
        Name = "ValuePickerControl";
        Padding = new System.Windows.Forms.Padding(1);
        Size = new System.Drawing.Size(247, 264);
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.TextBox searchTextBox = null!;
    private GarreTix.Controls.EnhancedList.EnhancedListBox listBox = null!;
}
