namespace ElleRen.Dialogs.Properties.Infographic
{
    partial class TableChartDefinitionControl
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

        private void InitializeComponent()
        {
            this.columnsLabel = new System.Windows.Forms.Label();
            this.leftTopRadioButton = new System.Windows.Forms.RadioButton();
            this.startCornerGroupBox = new System.Windows.Forms.GroupBox();
            this.rightBottomRadioButton = new System.Windows.Forms.RadioButton();
            this.leftBottomRadioButton = new System.Windows.Forms.RadioButton();
            this.rightTopRadioButton = new System.Windows.Forms.RadioButton();
            this.layoutGroupBox = new System.Windows.Forms.GroupBox();
            this.verticalOffsetNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.horizontalOffsetNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.rowsNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.columnsNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.verticalOffsetLabel = new System.Windows.Forms.Label();
            this.horizontalOffsetLabel = new System.Windows.Forms.Label();
            this.rowsLabel = new System.Windows.Forms.Label();
            this.cellShapeGroupBox = new System.Windows.Forms.GroupBox();
            this.triangleRadioButton = new System.Windows.Forms.RadioButton();
            this.roundedRectangleRadioButton = new System.Windows.Forms.RadioButton();
            this.ellipseRadioButton = new System.Windows.Forms.RadioButton();
            this.rectangleRadioButton = new System.Windows.Forms.RadioButton();
            this.hexagonRadioButton = new System.Windows.Forms.RadioButton();
            this.startCornerGroupBox.SuspendLayout();
            this.layoutGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalOffsetNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalOffsetNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsNumericUpDown)).BeginInit();
            this.cellShapeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnsLabel
            // 
            this.columnsLabel.AutoSize = true;
            this.columnsLabel.Location = new System.Drawing.Point(6, 21);
            this.columnsLabel.Name = "columnsLabel";
            this.columnsLabel.Size = new System.Drawing.Size(61, 13);
            this.columnsLabel.TabIndex = 0;
            this.columnsLabel.Text = "##Columns";
            // 
            // leftTopRadioButton
            // 
            this.leftTopRadioButton.AutoSize = true;
            this.leftTopRadioButton.Location = new System.Drawing.Point(6, 19);
            this.leftTopRadioButton.Name = "leftTopRadioButton";
            this.leftTopRadioButton.Size = new System.Drawing.Size(76, 17);
            this.leftTopRadioButton.TabIndex = 0;
            this.leftTopRadioButton.TabStop = true;
            this.leftTopRadioButton.Text = "##LeftTop";
            this.leftTopRadioButton.UseVisualStyleBackColor = true;
            // 
            // startCornerGroupBox
            // 
            this.startCornerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startCornerGroupBox.Controls.Add(this.rightBottomRadioButton);
            this.startCornerGroupBox.Controls.Add(this.leftTopRadioButton);
            this.startCornerGroupBox.Controls.Add(this.leftBottomRadioButton);
            this.startCornerGroupBox.Controls.Add(this.rightTopRadioButton);
            this.startCornerGroupBox.Location = new System.Drawing.Point(0, 235);
            this.startCornerGroupBox.Name = "startCornerGroupBox";
            this.startCornerGroupBox.Size = new System.Drawing.Size(370, 71);
            this.startCornerGroupBox.TabIndex = 2;
            this.startCornerGroupBox.TabStop = false;
            this.startCornerGroupBox.Text = "##StartCorner";
            // 
            // rightBottomRadioButton
            // 
            this.rightBottomRadioButton.AutoSize = true;
            this.rightBottomRadioButton.Location = new System.Drawing.Point(175, 42);
            this.rightBottomRadioButton.Name = "rightBottomRadioButton";
            this.rightBottomRadioButton.Size = new System.Drawing.Size(97, 17);
            this.rightBottomRadioButton.TabIndex = 3;
            this.rightBottomRadioButton.TabStop = true;
            this.rightBottomRadioButton.Text = "##RightBottom";
            this.rightBottomRadioButton.UseVisualStyleBackColor = true;
            // 
            // leftBottomRadioButton
            // 
            this.leftBottomRadioButton.AutoSize = true;
            this.leftBottomRadioButton.Location = new System.Drawing.Point(175, 19);
            this.leftBottomRadioButton.Name = "leftBottomRadioButton";
            this.leftBottomRadioButton.Size = new System.Drawing.Size(90, 17);
            this.leftBottomRadioButton.TabIndex = 2;
            this.leftBottomRadioButton.TabStop = true;
            this.leftBottomRadioButton.Text = "##LeftBottom";
            this.leftBottomRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightTopRadioButton
            // 
            this.rightTopRadioButton.AutoSize = true;
            this.rightTopRadioButton.Location = new System.Drawing.Point(6, 42);
            this.rightTopRadioButton.Name = "rightTopRadioButton";
            this.rightTopRadioButton.Size = new System.Drawing.Size(83, 17);
            this.rightTopRadioButton.TabIndex = 1;
            this.rightTopRadioButton.TabStop = true;
            this.rightTopRadioButton.Text = "##RightTop";
            this.rightTopRadioButton.UseVisualStyleBackColor = true;
            // 
            // layoutGroupBox
            // 
            this.layoutGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutGroupBox.Controls.Add(this.verticalOffsetNumericUpDown);
            this.layoutGroupBox.Controls.Add(this.horizontalOffsetNumericUpDown);
            this.layoutGroupBox.Controls.Add(this.rowsNumericUpDown);
            this.layoutGroupBox.Controls.Add(this.columnsNumericUpDown);
            this.layoutGroupBox.Controls.Add(this.verticalOffsetLabel);
            this.layoutGroupBox.Controls.Add(this.horizontalOffsetLabel);
            this.layoutGroupBox.Controls.Add(this.rowsLabel);
            this.layoutGroupBox.Controls.Add(this.columnsLabel);
            this.layoutGroupBox.Location = new System.Drawing.Point(0, 100);
            this.layoutGroupBox.Name = "layoutGroupBox";
            this.layoutGroupBox.Size = new System.Drawing.Size(370, 129);
            this.layoutGroupBox.TabIndex = 1;
            this.layoutGroupBox.TabStop = false;
            this.layoutGroupBox.Text = "##Layout";
            // 
            // verticalOffsetNumericUpDown
            // 
            this.verticalOffsetNumericUpDown.Location = new System.Drawing.Point(121, 97);
            this.verticalOffsetNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.verticalOffsetNumericUpDown.Name = "verticalOffsetNumericUpDown";
            this.verticalOffsetNumericUpDown.Size = new System.Drawing.Size(85, 20);
            this.verticalOffsetNumericUpDown.TabIndex = 7;
            // 
            // horizontalOffsetNumericUpDown
            // 
            this.horizontalOffsetNumericUpDown.Location = new System.Drawing.Point(121, 71);
            this.horizontalOffsetNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.horizontalOffsetNumericUpDown.Name = "horizontalOffsetNumericUpDown";
            this.horizontalOffsetNumericUpDown.Size = new System.Drawing.Size(85, 20);
            this.horizontalOffsetNumericUpDown.TabIndex = 5;
            // 
            // rowsNumericUpDown
            // 
            this.rowsNumericUpDown.Location = new System.Drawing.Point(121, 45);
            this.rowsNumericUpDown.Name = "rowsNumericUpDown";
            this.rowsNumericUpDown.Size = new System.Drawing.Size(85, 20);
            this.rowsNumericUpDown.TabIndex = 3;
            // 
            // columnsNumericUpDown
            // 
            this.columnsNumericUpDown.Location = new System.Drawing.Point(121, 19);
            this.columnsNumericUpDown.Name = "columnsNumericUpDown";
            this.columnsNumericUpDown.Size = new System.Drawing.Size(85, 20);
            this.columnsNumericUpDown.TabIndex = 1;
            // 
            // verticalOffsetLabel
            // 
            this.verticalOffsetLabel.AutoSize = true;
            this.verticalOffsetLabel.Location = new System.Drawing.Point(6, 99);
            this.verticalOffsetLabel.Name = "verticalOffsetLabel";
            this.verticalOffsetLabel.Size = new System.Drawing.Size(84, 13);
            this.verticalOffsetLabel.TabIndex = 6;
            this.verticalOffsetLabel.Text = "##VerticalOffset";
            // 
            // horizontalOffsetLabel
            // 
            this.horizontalOffsetLabel.AutoSize = true;
            this.horizontalOffsetLabel.Location = new System.Drawing.Point(6, 73);
            this.horizontalOffsetLabel.Name = "horizontalOffsetLabel";
            this.horizontalOffsetLabel.Size = new System.Drawing.Size(96, 13);
            this.horizontalOffsetLabel.TabIndex = 4;
            this.horizontalOffsetLabel.Text = "##HorizontalOffset";
            // 
            // rowsLabel
            // 
            this.rowsLabel.AutoSize = true;
            this.rowsLabel.Location = new System.Drawing.Point(6, 47);
            this.rowsLabel.Name = "rowsLabel";
            this.rowsLabel.Size = new System.Drawing.Size(48, 13);
            this.rowsLabel.TabIndex = 2;
            this.rowsLabel.Text = "##Rows";
            // 
            // cellShapeGroupBox
            // 
            this.cellShapeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cellShapeGroupBox.Controls.Add(this.hexagonRadioButton);
            this.cellShapeGroupBox.Controls.Add(this.triangleRadioButton);
            this.cellShapeGroupBox.Controls.Add(this.roundedRectangleRadioButton);
            this.cellShapeGroupBox.Controls.Add(this.ellipseRadioButton);
            this.cellShapeGroupBox.Controls.Add(this.rectangleRadioButton);
            this.cellShapeGroupBox.Location = new System.Drawing.Point(0, 3);
            this.cellShapeGroupBox.Name = "cellShapeGroupBox";
            this.cellShapeGroupBox.Size = new System.Drawing.Size(370, 91);
            this.cellShapeGroupBox.TabIndex = 0;
            this.cellShapeGroupBox.TabStop = false;
            this.cellShapeGroupBox.Text = "##CellShape";
            // 
            // triangleRadioButton
            // 
            this.triangleRadioButton.AutoSize = true;
            this.triangleRadioButton.Location = new System.Drawing.Point(175, 19);
            this.triangleRadioButton.Name = "triangleRadioButton";
            this.triangleRadioButton.Size = new System.Drawing.Size(77, 17);
            this.triangleRadioButton.TabIndex = 3;
            this.triangleRadioButton.TabStop = true;
            this.triangleRadioButton.Text = "##Triangle";
            this.triangleRadioButton.UseVisualStyleBackColor = true;
            this.triangleRadioButton.CheckedChanged += new System.EventHandler(this.TriangleRadioButton_CheckedChanged);
            // 
            // roundedRectangleRadioButton
            // 
            this.roundedRectangleRadioButton.AutoSize = true;
            this.roundedRectangleRadioButton.Location = new System.Drawing.Point(9, 42);
            this.roundedRectangleRadioButton.Name = "roundedRectangleRadioButton";
            this.roundedRectangleRadioButton.Size = new System.Drawing.Size(132, 17);
            this.roundedRectangleRadioButton.TabIndex = 1;
            this.roundedRectangleRadioButton.TabStop = true;
            this.roundedRectangleRadioButton.Text = "##RoundedRectangle";
            this.roundedRectangleRadioButton.UseVisualStyleBackColor = true;
            // 
            // ellipseRadioButton
            // 
            this.ellipseRadioButton.AutoSize = true;
            this.ellipseRadioButton.Location = new System.Drawing.Point(9, 65);
            this.ellipseRadioButton.Name = "ellipseRadioButton";
            this.ellipseRadioButton.Size = new System.Drawing.Size(69, 17);
            this.ellipseRadioButton.TabIndex = 2;
            this.ellipseRadioButton.TabStop = true;
            this.ellipseRadioButton.Text = "##Ellipse";
            this.ellipseRadioButton.UseVisualStyleBackColor = true;
            // 
            // rectangleRadioButton
            // 
            this.rectangleRadioButton.AutoSize = true;
            this.rectangleRadioButton.Location = new System.Drawing.Point(9, 19);
            this.rectangleRadioButton.Name = "rectangleRadioButton";
            this.rectangleRadioButton.Size = new System.Drawing.Size(88, 17);
            this.rectangleRadioButton.TabIndex = 0;
            this.rectangleRadioButton.TabStop = true;
            this.rectangleRadioButton.Text = "##Rectangle";
            this.rectangleRadioButton.UseVisualStyleBackColor = true;
            // 
            // hexagonRadioButton
            // 
            this.hexagonRadioButton.AutoSize = true;
            this.hexagonRadioButton.Location = new System.Drawing.Point(175, 42);
            this.hexagonRadioButton.Name = "hexagonRadioButton";
            this.hexagonRadioButton.Size = new System.Drawing.Size(82, 17);
            this.hexagonRadioButton.TabIndex = 4;
            this.hexagonRadioButton.TabStop = true;
            this.hexagonRadioButton.Text = "##Hexagon";
            this.hexagonRadioButton.UseVisualStyleBackColor = true;
            // 
            // TableChartDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cellShapeGroupBox);
            this.Controls.Add(this.layoutGroupBox);
            this.Controls.Add(this.startCornerGroupBox);
            this.Name = "TableChartDefinitionControl";
            this.Size = new System.Drawing.Size(376, 332);
            this.startCornerGroupBox.ResumeLayout(false);
            this.startCornerGroupBox.PerformLayout();
            this.layoutGroupBox.ResumeLayout(false);
            this.layoutGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalOffsetNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalOffsetNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsNumericUpDown)).EndInit();
            this.cellShapeGroupBox.ResumeLayout(false);
            this.cellShapeGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label columnsLabel;
        private System.Windows.Forms.RadioButton leftTopRadioButton;
        private System.Windows.Forms.GroupBox startCornerGroupBox;
        private System.Windows.Forms.RadioButton rightBottomRadioButton;
        private System.Windows.Forms.RadioButton leftBottomRadioButton;
        private System.Windows.Forms.RadioButton rightTopRadioButton;
        private System.Windows.Forms.GroupBox layoutGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown verticalOffsetNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown horizontalOffsetNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown rowsNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown columnsNumericUpDown;
        private System.Windows.Forms.Label verticalOffsetLabel;
        private System.Windows.Forms.Label horizontalOffsetLabel;
        private System.Windows.Forms.Label rowsLabel;
        private System.Windows.Forms.GroupBox cellShapeGroupBox;
        private System.Windows.Forms.RadioButton triangleRadioButton;
        private System.Windows.Forms.RadioButton roundedRectangleRadioButton;
        private System.Windows.Forms.RadioButton ellipseRadioButton;
        private System.Windows.Forms.RadioButton rectangleRadioButton;
        private System.Windows.Forms.RadioButton hexagonRadioButton;
    }
}
