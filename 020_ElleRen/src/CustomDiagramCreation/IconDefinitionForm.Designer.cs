namespace ElleRen.CustomDiagramCreation
{
    partial class IconDefinitionForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.leftAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            this.centerAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            this.rightAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.bottomAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            this.middleAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            this.topAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.relativeOffsetXUpDown = new System.Windows.Forms.NumericUpDown();
            this.relativeOffsetYUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.appearanceGroupBox = new System.Windows.Forms.GroupBox();
            this.browseShapeButton = new System.Windows.Forms.Button();
            this.imagePathTextBox = new System.Windows.Forms.TextBox();
            this.shapePathTextBox = new System.Windows.Forms.TextBox();
            this.browseBitmapButton = new System.Windows.Forms.Button();
            this.customBitmapRadioButton = new System.Windows.Forms.RadioButton();
            this.customShapeRadioButton = new System.Windows.Forms.RadioButton();
            this.locationGroupBox = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.absoluteOffsetYUpDown = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.absoluteOffsetXUpDown = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.absoluteOffsetRadioButton = new System.Windows.Forms.RadioButton();
            this.relativeOffsetRadioButton = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.sizeGroupBox = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.absoluteHeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.absoluteWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.absoluteRadioButton = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.relativeRadioButton = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.relativeHeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.relativeWidthUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.relativeOffsetXUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeOffsetYUpDown)).BeginInit();
            this.appearanceGroupBox.SuspendLayout();
            this.locationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteOffsetYUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteOffsetXUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.sizeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteHeightUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteWidthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeHeightUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeWidthUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(367, 415);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(286, 415);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "##HorizontalAlignment";
            // 
            // leftAlignmentRadioButton
            // 
            this.leftAlignmentRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.leftAlignmentRadioButton.AutoSize = true;
            this.leftAlignmentRadioButton.Checked = true;
            this.leftAlignmentRadioButton.Image = global::ElleRen.Properties.Resources.LeftAlignment;
            this.leftAlignmentRadioButton.Location = new System.Drawing.Point(0, 0);
            this.leftAlignmentRadioButton.Name = "leftAlignmentRadioButton";
            this.leftAlignmentRadioButton.Size = new System.Drawing.Size(22, 22);
            this.leftAlignmentRadioButton.TabIndex = 1;
            this.leftAlignmentRadioButton.TabStop = true;
            this.leftAlignmentRadioButton.UseVisualStyleBackColor = true;
            this.leftAlignmentRadioButton.CheckedChanged += new System.EventHandler(this.leftAlignmentRadioButton_CheckedChanged);
            // 
            // centerAlignmentRadioButton
            // 
            this.centerAlignmentRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.centerAlignmentRadioButton.AutoSize = true;
            this.centerAlignmentRadioButton.Image = global::ElleRen.Properties.Resources.CenterAlignment;
            this.centerAlignmentRadioButton.Location = new System.Drawing.Point(28, 0);
            this.centerAlignmentRadioButton.Name = "centerAlignmentRadioButton";
            this.centerAlignmentRadioButton.Size = new System.Drawing.Size(22, 22);
            this.centerAlignmentRadioButton.TabIndex = 2;
            this.centerAlignmentRadioButton.UseVisualStyleBackColor = true;
            this.centerAlignmentRadioButton.CheckedChanged += new System.EventHandler(this.centerAlignmentRadioButton_CheckedChanged);
            // 
            // rightAlignmentRadioButton
            // 
            this.rightAlignmentRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.rightAlignmentRadioButton.AutoSize = true;
            this.rightAlignmentRadioButton.Image = global::ElleRen.Properties.Resources.RightAlignment;
            this.rightAlignmentRadioButton.Location = new System.Drawing.Point(56, 0);
            this.rightAlignmentRadioButton.Name = "rightAlignmentRadioButton";
            this.rightAlignmentRadioButton.Size = new System.Drawing.Size(22, 22);
            this.rightAlignmentRadioButton.TabIndex = 3;
            this.rightAlignmentRadioButton.UseVisualStyleBackColor = true;
            this.rightAlignmentRadioButton.CheckedChanged += new System.EventHandler(this.rightAlignmentRadioButton_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "##VerticalAlignment";
            // 
            // bottomAlignmentRadioButton
            // 
            this.bottomAlignmentRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.bottomAlignmentRadioButton.AutoSize = true;
            this.bottomAlignmentRadioButton.Image = global::ElleRen.Properties.Resources.BottomCenter;
            this.bottomAlignmentRadioButton.Location = new System.Drawing.Point(56, 0);
            this.bottomAlignmentRadioButton.Name = "bottomAlignmentRadioButton";
            this.bottomAlignmentRadioButton.Size = new System.Drawing.Size(22, 22);
            this.bottomAlignmentRadioButton.TabIndex = 7;
            this.bottomAlignmentRadioButton.UseVisualStyleBackColor = true;
            this.bottomAlignmentRadioButton.CheckedChanged += new System.EventHandler(this.bottomAlignmentRadioButton_CheckedChanged);
            // 
            // middleAlignmentRadioButton
            // 
            this.middleAlignmentRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.middleAlignmentRadioButton.AutoSize = true;
            this.middleAlignmentRadioButton.Image = global::ElleRen.Properties.Resources.MiddleCenter;
            this.middleAlignmentRadioButton.Location = new System.Drawing.Point(28, 0);
            this.middleAlignmentRadioButton.Name = "middleAlignmentRadioButton";
            this.middleAlignmentRadioButton.Size = new System.Drawing.Size(22, 22);
            this.middleAlignmentRadioButton.TabIndex = 6;
            this.middleAlignmentRadioButton.UseVisualStyleBackColor = true;
            this.middleAlignmentRadioButton.CheckedChanged += new System.EventHandler(this.middleAlignmentRadioButton_CheckedChanged);
            // 
            // topAlignmentRadioButton
            // 
            this.topAlignmentRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.topAlignmentRadioButton.AutoSize = true;
            this.topAlignmentRadioButton.Checked = true;
            this.topAlignmentRadioButton.Image = global::ElleRen.Properties.Resources.TopCenter;
            this.topAlignmentRadioButton.Location = new System.Drawing.Point(0, 0);
            this.topAlignmentRadioButton.Name = "topAlignmentRadioButton";
            this.topAlignmentRadioButton.Size = new System.Drawing.Size(22, 22);
            this.topAlignmentRadioButton.TabIndex = 5;
            this.topAlignmentRadioButton.TabStop = true;
            this.topAlignmentRadioButton.UseVisualStyleBackColor = true;
            this.topAlignmentRadioButton.CheckedChanged += new System.EventHandler(this.topAlignmentRadioButton_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "##OffsetX";
            // 
            // relativeOffsetXUpDown
            // 
            this.relativeOffsetXUpDown.DecimalPlaces = 1;
            this.relativeOffsetXUpDown.Location = new System.Drawing.Point(107, 157);
            this.relativeOffsetXUpDown.Name = "relativeOffsetXUpDown";
            this.relativeOffsetXUpDown.Size = new System.Drawing.Size(78, 20);
            this.relativeOffsetXUpDown.TabIndex = 13;
            this.relativeOffsetXUpDown.ValueChanged += new System.EventHandler(this.relativeOffsetXUpDown_ValueChanged);
            // 
            // relativeOffsetYUpDown
            // 
            this.relativeOffsetYUpDown.DecimalPlaces = 1;
            this.relativeOffsetYUpDown.Location = new System.Drawing.Point(314, 157);
            this.relativeOffsetYUpDown.Name = "relativeOffsetYUpDown";
            this.relativeOffsetYUpDown.Size = new System.Drawing.Size(78, 20);
            this.relativeOffsetYUpDown.TabIndex = 16;
            this.relativeOffsetYUpDown.ValueChanged += new System.EventHandler(this.relativeOffsetYUpDown_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(238, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "##OffsetY";
            // 
            // appearanceGroupBox
            // 
            this.appearanceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.appearanceGroupBox.Controls.Add(this.browseShapeButton);
            this.appearanceGroupBox.Controls.Add(this.imagePathTextBox);
            this.appearanceGroupBox.Controls.Add(this.shapePathTextBox);
            this.appearanceGroupBox.Controls.Add(this.browseBitmapButton);
            this.appearanceGroupBox.Controls.Add(this.customBitmapRadioButton);
            this.appearanceGroupBox.Controls.Add(this.customShapeRadioButton);
            this.appearanceGroupBox.Location = new System.Drawing.Point(12, 12);
            this.appearanceGroupBox.Name = "appearanceGroupBox";
            this.appearanceGroupBox.Size = new System.Drawing.Size(430, 74);
            this.appearanceGroupBox.TabIndex = 0;
            this.appearanceGroupBox.TabStop = false;
            this.appearanceGroupBox.Text = "##Appearance";
            // 
            // browseShapeButton
            // 
            this.browseShapeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseShapeButton.Location = new System.Drawing.Point(398, 16);
            this.browseShapeButton.Name = "browseShapeButton";
            this.browseShapeButton.Size = new System.Drawing.Size(26, 23);
            this.browseShapeButton.TabIndex = 2;
            this.browseShapeButton.Text = "...";
            this.browseShapeButton.UseVisualStyleBackColor = true;
            this.browseShapeButton.Click += new System.EventHandler(this.browseShapeButton_Click);
            // 
            // imagePathTextBox
            // 
            this.imagePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imagePathTextBox.Location = new System.Drawing.Point(147, 44);
            this.imagePathTextBox.Name = "imagePathTextBox";
            this.imagePathTextBox.ReadOnly = true;
            this.imagePathTextBox.Size = new System.Drawing.Size(245, 20);
            this.imagePathTextBox.TabIndex = 4;
            // 
            // shapePathTextBox
            // 
            this.shapePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shapePathTextBox.Location = new System.Drawing.Point(147, 18);
            this.shapePathTextBox.Name = "shapePathTextBox";
            this.shapePathTextBox.ReadOnly = true;
            this.shapePathTextBox.Size = new System.Drawing.Size(245, 20);
            this.shapePathTextBox.TabIndex = 1;
            // 
            // browseBitmapButton
            // 
            this.browseBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseBitmapButton.Location = new System.Drawing.Point(398, 42);
            this.browseBitmapButton.Name = "browseBitmapButton";
            this.browseBitmapButton.Size = new System.Drawing.Size(26, 23);
            this.browseBitmapButton.TabIndex = 5;
            this.browseBitmapButton.Text = "...";
            this.browseBitmapButton.UseVisualStyleBackColor = true;
            this.browseBitmapButton.Click += new System.EventHandler(this.browseBitmapButton_Click);
            // 
            // customBitmapRadioButton
            // 
            this.customBitmapRadioButton.AutoSize = true;
            this.customBitmapRadioButton.Location = new System.Drawing.Point(10, 45);
            this.customBitmapRadioButton.Name = "customBitmapRadioButton";
            this.customBitmapRadioButton.Size = new System.Drawing.Size(106, 17);
            this.customBitmapRadioButton.TabIndex = 3;
            this.customBitmapRadioButton.Text = "##CustomBitmap";
            this.customBitmapRadioButton.UseVisualStyleBackColor = true;
            this.customBitmapRadioButton.CheckedChanged += new System.EventHandler(this.customBitmapRadioButton_CheckedChanged);
            // 
            // customShapeRadioButton
            // 
            this.customShapeRadioButton.AutoSize = true;
            this.customShapeRadioButton.Checked = true;
            this.customShapeRadioButton.Location = new System.Drawing.Point(9, 19);
            this.customShapeRadioButton.Name = "customShapeRadioButton";
            this.customShapeRadioButton.Size = new System.Drawing.Size(105, 17);
            this.customShapeRadioButton.TabIndex = 0;
            this.customShapeRadioButton.TabStop = true;
            this.customShapeRadioButton.Text = "##CustomShape";
            this.customShapeRadioButton.UseVisualStyleBackColor = true;
            this.customShapeRadioButton.CheckedChanged += new System.EventHandler(this.customShapeRadioButton_CheckedChanged);
            // 
            // locationGroupBox
            // 
            this.locationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.locationGroupBox.Controls.Add(this.label15);
            this.locationGroupBox.Controls.Add(this.label16);
            this.locationGroupBox.Controls.Add(this.label17);
            this.locationGroupBox.Controls.Add(this.label18);
            this.locationGroupBox.Controls.Add(this.absoluteOffsetYUpDown);
            this.locationGroupBox.Controls.Add(this.label13);
            this.locationGroupBox.Controls.Add(this.absoluteOffsetXUpDown);
            this.locationGroupBox.Controls.Add(this.label14);
            this.locationGroupBox.Controls.Add(this.absoluteOffsetRadioButton);
            this.locationGroupBox.Controls.Add(this.label1);
            this.locationGroupBox.Controls.Add(this.relativeOffsetYUpDown);
            this.locationGroupBox.Controls.Add(this.label4);
            this.locationGroupBox.Controls.Add(this.relativeOffsetXUpDown);
            this.locationGroupBox.Controls.Add(this.label2);
            this.locationGroupBox.Controls.Add(this.label3);
            this.locationGroupBox.Controls.Add(this.relativeOffsetRadioButton);
            this.locationGroupBox.Controls.Add(this.panel1);
            this.locationGroupBox.Controls.Add(this.panel2);
            this.locationGroupBox.Location = new System.Drawing.Point(12, 92);
            this.locationGroupBox.Name = "locationGroupBox";
            this.locationGroupBox.Size = new System.Drawing.Size(430, 185);
            this.locationGroupBox.TabIndex = 1;
            this.locationGroupBox.TabStop = false;
            this.locationGroupBox.Text = "##Location";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(397, 159);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "%";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(191, 159);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 13);
            this.label16.TabIndex = 14;
            this.label16.Text = "%";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(398, 110);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(33, 13);
            this.label17.TabIndex = 10;
            this.label17.Text = "##Px";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(191, 110);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(33, 13);
            this.label18.TabIndex = 7;
            this.label18.Text = "##Px";
            // 
            // absoluteOffsetYUpDown
            // 
            this.absoluteOffsetYUpDown.Location = new System.Drawing.Point(314, 108);
            this.absoluteOffsetYUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.absoluteOffsetYUpDown.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.absoluteOffsetYUpDown.Name = "absoluteOffsetYUpDown";
            this.absoluteOffsetYUpDown.Size = new System.Drawing.Size(78, 20);
            this.absoluteOffsetYUpDown.TabIndex = 9;
            this.absoluteOffsetYUpDown.ValueChanged += new System.EventHandler(this.absoluteOffsetYUpDown_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(238, 110);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "##OffsetY";
            // 
            // absoluteOffsetXUpDown
            // 
            this.absoluteOffsetXUpDown.Location = new System.Drawing.Point(107, 108);
            this.absoluteOffsetXUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.absoluteOffsetXUpDown.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.absoluteOffsetXUpDown.Name = "absoluteOffsetXUpDown";
            this.absoluteOffsetXUpDown.Size = new System.Drawing.Size(78, 20);
            this.absoluteOffsetXUpDown.TabIndex = 6;
            this.absoluteOffsetXUpDown.ValueChanged += new System.EventHandler(this.absoluteOffsetXUpDown_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(31, 110);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "##OffsetX";
            // 
            // absoluteOffsetRadioButton
            // 
            this.absoluteOffsetRadioButton.AutoSize = true;
            this.absoluteOffsetRadioButton.Checked = true;
            this.absoluteOffsetRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.absoluteOffsetRadioButton.Location = new System.Drawing.Point(9, 85);
            this.absoluteOffsetRadioButton.Name = "absoluteOffsetRadioButton";
            this.absoluteOffsetRadioButton.Size = new System.Drawing.Size(80, 17);
            this.absoluteOffsetRadioButton.TabIndex = 4;
            this.absoluteOffsetRadioButton.TabStop = true;
            this.absoluteOffsetRadioButton.Text = "##Absolute";
            this.absoluteOffsetRadioButton.UseVisualStyleBackColor = true;
            // 
            // relativeOffsetRadioButton
            // 
            this.relativeOffsetRadioButton.AutoSize = true;
            this.relativeOffsetRadioButton.Location = new System.Drawing.Point(9, 134);
            this.relativeOffsetRadioButton.Name = "relativeOffsetRadioButton";
            this.relativeOffsetRadioButton.Size = new System.Drawing.Size(78, 17);
            this.relativeOffsetRadioButton.TabIndex = 11;
            this.relativeOffsetRadioButton.Text = "##Relative";
            this.relativeOffsetRadioButton.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.leftAlignmentRadioButton);
            this.panel1.Controls.Add(this.rightAlignmentRadioButton);
            this.panel1.Controls.Add(this.centerAlignmentRadioButton);
            this.panel1.Location = new System.Drawing.Point(147, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(88, 25);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.topAlignmentRadioButton);
            this.panel2.Controls.Add(this.middleAlignmentRadioButton);
            this.panel2.Controls.Add(this.bottomAlignmentRadioButton);
            this.panel2.Location = new System.Drawing.Point(146, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(88, 25);
            this.panel2.TabIndex = 3;
            // 
            // sizeGroupBox
            // 
            this.sizeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeGroupBox.Controls.Add(this.label12);
            this.sizeGroupBox.Controls.Add(this.label10);
            this.sizeGroupBox.Controls.Add(this.label9);
            this.sizeGroupBox.Controls.Add(this.label11);
            this.sizeGroupBox.Controls.Add(this.label8);
            this.sizeGroupBox.Controls.Add(this.label6);
            this.sizeGroupBox.Controls.Add(this.absoluteHeightUpDown);
            this.sizeGroupBox.Controls.Add(this.absoluteWidthUpDown);
            this.sizeGroupBox.Controls.Add(this.absoluteRadioButton);
            this.sizeGroupBox.Controls.Add(this.label7);
            this.sizeGroupBox.Controls.Add(this.relativeRadioButton);
            this.sizeGroupBox.Controls.Add(this.label5);
            this.sizeGroupBox.Controls.Add(this.relativeHeightUpDown);
            this.sizeGroupBox.Controls.Add(this.relativeWidthUpDown);
            this.sizeGroupBox.Location = new System.Drawing.Point(12, 283);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.Size = new System.Drawing.Size(430, 122);
            this.sizeGroupBox.TabIndex = 2;
            this.sizeGroupBox.TabStop = false;
            this.sizeGroupBox.Text = "##Size";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(397, 93);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "%";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(397, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(33, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "##Px";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(190, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "##Px";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(191, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "%";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(237, 44);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "##Height";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(30, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "##Width";
            // 
            // absoluteHeightUpDown
            // 
            this.absoluteHeightUpDown.Location = new System.Drawing.Point(313, 42);
            this.absoluteHeightUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.absoluteHeightUpDown.Name = "absoluteHeightUpDown";
            this.absoluteHeightUpDown.Size = new System.Drawing.Size(78, 20);
            this.absoluteHeightUpDown.TabIndex = 5;
            this.absoluteHeightUpDown.ValueChanged += new System.EventHandler(this.absoluteHeightUpDown_ValueChanged);
            // 
            // absoluteWidthUpDown
            // 
            this.absoluteWidthUpDown.Location = new System.Drawing.Point(106, 42);
            this.absoluteWidthUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.absoluteWidthUpDown.Name = "absoluteWidthUpDown";
            this.absoluteWidthUpDown.Size = new System.Drawing.Size(78, 20);
            this.absoluteWidthUpDown.TabIndex = 2;
            this.absoluteWidthUpDown.ValueChanged += new System.EventHandler(this.absoluteWidthUpDown_ValueChanged);
            // 
            // absoluteRadioButton
            // 
            this.absoluteRadioButton.AutoSize = true;
            this.absoluteRadioButton.Checked = true;
            this.absoluteRadioButton.Location = new System.Drawing.Point(9, 19);
            this.absoluteRadioButton.Name = "absoluteRadioButton";
            this.absoluteRadioButton.Size = new System.Drawing.Size(80, 17);
            this.absoluteRadioButton.TabIndex = 0;
            this.absoluteRadioButton.TabStop = true;
            this.absoluteRadioButton.Text = "##Absolute";
            this.absoluteRadioButton.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(237, 93);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "##Height";
            // 
            // relativeRadioButton
            // 
            this.relativeRadioButton.AutoSize = true;
            this.relativeRadioButton.Location = new System.Drawing.Point(8, 68);
            this.relativeRadioButton.Name = "relativeRadioButton";
            this.relativeRadioButton.Size = new System.Drawing.Size(78, 17);
            this.relativeRadioButton.TabIndex = 7;
            this.relativeRadioButton.Text = "##Relative";
            this.relativeRadioButton.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "##Width";
            // 
            // relativeHeightUpDown
            // 
            this.relativeHeightUpDown.DecimalPlaces = 1;
            this.relativeHeightUpDown.Location = new System.Drawing.Point(313, 91);
            this.relativeHeightUpDown.Name = "relativeHeightUpDown";
            this.relativeHeightUpDown.Size = new System.Drawing.Size(78, 20);
            this.relativeHeightUpDown.TabIndex = 12;
            this.relativeHeightUpDown.ValueChanged += new System.EventHandler(this.relativeHeightUpDown_ValueChanged);
            // 
            // relativeWidthUpDown
            // 
            this.relativeWidthUpDown.DecimalPlaces = 1;
            this.relativeWidthUpDown.Location = new System.Drawing.Point(106, 91);
            this.relativeWidthUpDown.Name = "relativeWidthUpDown";
            this.relativeWidthUpDown.Size = new System.Drawing.Size(78, 20);
            this.relativeWidthUpDown.TabIndex = 9;
            this.relativeWidthUpDown.ValueChanged += new System.EventHandler(this.relativeWidthUpDown_ValueChanged);
            // 
            // IconDefinitionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(454, 450);
            this.Controls.Add(this.sizeGroupBox);
            this.Controls.Add(this.locationGroupBox);
            this.Controls.Add(this.appearanceGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(470, 488);
            this.Name = "IconDefinitionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IconDefinitionForm";
            this.Load += new System.EventHandler(this.IconDefinitionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.relativeOffsetXUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeOffsetYUpDown)).EndInit();
            this.appearanceGroupBox.ResumeLayout(false);
            this.appearanceGroupBox.PerformLayout();
            this.locationGroupBox.ResumeLayout(false);
            this.locationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteOffsetYUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteOffsetXUpDown)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteHeightUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteWidthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeHeightUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeWidthUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton leftAlignmentRadioButton;
        private System.Windows.Forms.RadioButton centerAlignmentRadioButton;
        private System.Windows.Forms.RadioButton rightAlignmentRadioButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton bottomAlignmentRadioButton;
        private System.Windows.Forms.RadioButton middleAlignmentRadioButton;
        private System.Windows.Forms.RadioButton topAlignmentRadioButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown relativeOffsetXUpDown;
        private System.Windows.Forms.NumericUpDown relativeOffsetYUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox appearanceGroupBox;
        private System.Windows.Forms.GroupBox locationGroupBox;
        private System.Windows.Forms.GroupBox sizeGroupBox;
        private System.Windows.Forms.RadioButton absoluteRadioButton;
        private System.Windows.Forms.RadioButton relativeRadioButton;
        private System.Windows.Forms.Button browseShapeButton;
        private System.Windows.Forms.TextBox imagePathTextBox;
        private System.Windows.Forms.TextBox shapePathTextBox;
        private System.Windows.Forms.Button browseBitmapButton;
        private System.Windows.Forms.RadioButton customBitmapRadioButton;
        private System.Windows.Forms.RadioButton customShapeRadioButton;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown relativeHeightUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown absoluteHeightUpDown;
        private System.Windows.Forms.NumericUpDown absoluteWidthUpDown;
        private System.Windows.Forms.NumericUpDown relativeWidthUpDown;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown absoluteOffsetYUpDown;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown absoluteOffsetXUpDown;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RadioButton absoluteOffsetRadioButton;
        private System.Windows.Forms.RadioButton relativeOffsetRadioButton;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
