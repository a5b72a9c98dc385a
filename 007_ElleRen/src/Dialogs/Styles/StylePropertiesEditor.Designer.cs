#nullable disable

namespace ElleRen.Dialogs.Styles
{
    partial class StylePropertiesEditor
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
            if (disposing)
            {
                DisposeOldDropDowns();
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
            this.components = new System.ComponentModel.Container();
            this.panel = new GarreTix.Controls.StyledPanel.SelectablePanel();
            this.valueTextBox = new System.Windows.Forms.TextBox();
            this.valueTextBox2 = new System.Windows.Forms.TextBox();
            this.amountSetter = new GarreTix.Controls.AmountSetter.AmountSetter();
            this.scrollBar = new GarreTix.Controls.ThemedControls.ThemedVScrollBar();
            this.subStylePanel = new GarreTix.Controls.StyledPanel.StyledPanel();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AllowDrop = true;
            this.panel.Controls.Add(this.valueTextBox);
            this.panel.Controls.Add(this.valueTextBox2);
            this.panel.Controls.Add(this.amountSetter);
            this.panel.Controls.Add(this.scrollBar);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 20);
            this.panel.Name = "panel";
            this.panel.ProcessAllKeys = true;
            this.panel.Size = new System.Drawing.Size(483, 553);
            this.panel.TabIndex = 3;
            this.panel.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            this.panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
            this.panel.MouseEnter += new System.EventHandler(this.Panel_MouseEnter);
            this.panel.MouseLeave += new System.EventHandler(this.Panel_MouseLeave);
            this.panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseMove);
            this.panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseUp);
            this.panel.Resize += new System.EventHandler(this.Panel_Resize);
            // 
            // valueTextBox
            // 
            this.valueTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valueTextBox.Location = new System.Drawing.Point(181, 400);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new System.Drawing.Size(100, 20);
            this.valueTextBox.TabIndex = 1;
            this.valueTextBox.Visible = false;
            this.valueTextBox.TextChanged += new System.EventHandler(this.ValueTextBox_TextChanged);
            this.valueTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ValueTextBox_MouseDown);
            this.valueTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ValueTextBox_MouseMove);
            // 
            // valueTextBox2
            // 
            this.valueTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valueTextBox2.Location = new System.Drawing.Point(192, 447);
            this.valueTextBox2.Name = "valueTextBox2";
            this.valueTextBox2.Size = new System.Drawing.Size(100, 20);
            this.valueTextBox2.TabIndex = 1;
            this.valueTextBox2.Visible = false;
            this.valueTextBox2.TextChanged += new System.EventHandler(this.ValueTextBox2_TextChanged);
            this.valueTextBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ValueTextBox2_MouseDown);
            this.valueTextBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ValueTextBox2_MouseMove);
            // 
            // amountSetter
            // 
            this.amountSetter.Location = new System.Drawing.Point(131, 495);
            this.amountSetter.MaximalValue = 10D;
            this.amountSetter.MinimalValue = 0D;
            this.amountSetter.Name = "amountSetter";
            this.amountSetter.Precision = 0;
            this.amountSetter.SelectedValue = 0D;
            this.amountSetter.Size = new System.Drawing.Size(208, 27);
            this.amountSetter.Step = 1D;
            this.amountSetter.TabIndex = 2;
            this.amountSetter.TickDistance = 1D;
            this.amountSetter.Visible = false;
            this.amountSetter.ValueChanged += new GarreTix.Controls.AmountSetter.AmountSetter.ValueChangedEventHandler(this.AmountSetter_ValueChanged);
            this.amountSetter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AmountSetter_MouseMove);
            // 
            // scrollBar
            // 
            this.scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollBar.LargeChange = 1;
            this.scrollBar.Location = new System.Drawing.Point(466, 0);
            this.scrollBar.Maximum = 0;
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(17, 553);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.ThemedScroll += new GarreTix.Controls.ThemedControls.ThemedScrollBar.ThemedScrollEventHandler(this.ScrollBar_Scroll);
            this.scrollBar.ValueChanged += new System.EventHandler(this.ScrollBar_ValueChanged);
            // 
            // subStylePanel
            // 
            this.subStylePanel.BackColor = System.Drawing.Color.DarkGray;
            this.subStylePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.subStylePanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.subStylePanel.Location = new System.Drawing.Point(0, 0);
            this.subStylePanel.Name = "subStylePanel";
            this.subStylePanel.Size = new System.Drawing.Size(483, 20);
            this.subStylePanel.TabIndex = 4;
            this.subStylePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.SubStylePanel_Paint);
            this.subStylePanel.MouseLeave += new System.EventHandler(this.SubStylePanel_MouseLeave);
            this.subStylePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SubStylePanel_MouseMove);
            this.subStylePanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SubStylePanel_MouseUp);
            this.subStylePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SubStylePanel_MouseDown);
            this.subStylePanel.Resize += new System.EventHandler(this.SubStylePanel_Resize);
            // 
            // StylePropertiesEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.subStylePanel);
            this.DoubleBuffered = true;
            this.Name = "StylePropertiesEditor";
            this.Size = new System.Drawing.Size(483, 573);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GarreTix.Controls.StyledPanel.SelectablePanel panel;
        private GarreTix.Controls.ThemedControls.ThemedVScrollBar scrollBar;
        private System.Windows.Forms.TextBox valueTextBox;
        private System.Windows.Forms.TextBox valueTextBox2;
        private GarreTix.Controls.AmountSetter.AmountSetter amountSetter;
        private GarreTix.Controls.StyledPanel.StyledPanel subStylePanel;
    }
}
