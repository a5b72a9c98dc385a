namespace ElleRen.Dialogs.Properties.Uml
{
	partial class PropertyDefinitionControl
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.uniquenessLabel = new System.Windows.Forms.Label();
			this.uniquenessComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.orderingLabel = new System.Windows.Forms.Label();
			this.orderingComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.multiplicityLabel = new System.Windows.Forms.Label();
			this.multiplicityComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.defaultValueLabel = new System.Windows.Forms.Label();
			this.typeLabel = new System.Windows.Forms.Label();
			this.derivedUnionCheckBox = new System.Windows.Forms.CheckBox();
			this.readOnlyCheckBox = new System.Windows.Forms.CheckBox();
			this.idCheckBox = new System.Windows.Forms.CheckBox();
			this.derivedCheckBox = new System.Windows.Forms.CheckBox();
			this.aggregationKindLabel = new System.Windows.Forms.Label();
			this.aggregationKindComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.constraintTextBox = new System.Windows.Forms.TextBox();
			this.constraintLabel = new System.Windows.Forms.Label();
			this.subsetsLabel = new System.Windows.Forms.Label();
			this.subsetsComboBox = new System.Windows.Forms.ComboBox();
			this.redefinesLabel = new System.Windows.Forms.Label();
			this.redefinesComboBox = new System.Windows.Forms.ComboBox();
			this.defaultValueComboBox = new System.Windows.Forms.ComboBox();
			this.typePicker = new ElleRen.Dialogs.Properties.TypePicker();
			this.SuspendLayout();
			// 
			// uniquenessLabel
			// 
			this.uniquenessLabel.AutoSize = true;
			this.uniquenessLabel.Location = new System.Drawing.Point(3, 141);
			this.uniquenessLabel.Name = "uniquenessLabel";
			this.uniquenessLabel.Size = new System.Drawing.Size(77, 13);
			this.uniquenessLabel.TabIndex = 10;
			this.uniquenessLabel.Text = "##Uniqueness";
			// 
			// uniquenessComboBox
			// 
			this.uniquenessComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uniquenessComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			this.uniquenessComboBox.Location = new System.Drawing.Point(108, 138);
			this.uniquenessComboBox.Name = "uniquenessComboBox";
			this.uniquenessComboBox.Size = new System.Drawing.Size(353, 21);
			this.uniquenessComboBox.TabIndex = 11;
			this.uniquenessComboBox.SelectedIndexChanged += new System.EventHandler(this.uniquenessComboBox_SelectedIndexChanged);
			// 
			// orderingLabel
			// 
			this.orderingLabel.AutoSize = true;
			this.orderingLabel.Location = new System.Drawing.Point(3, 114);
			this.orderingLabel.Name = "orderingLabel";
			this.orderingLabel.Size = new System.Drawing.Size(61, 13);
			this.orderingLabel.TabIndex = 8;
			this.orderingLabel.Text = "##Ordering";
			// 
			// orderingComboBox
			// 
			this.orderingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.orderingComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			this.orderingComboBox.Location = new System.Drawing.Point(108, 111);
			this.orderingComboBox.Name = "orderingComboBox";
			this.orderingComboBox.Size = new System.Drawing.Size(353, 21);
			this.orderingComboBox.TabIndex = 9;
			this.orderingComboBox.SelectedIndexChanged += new System.EventHandler(this.orderingComboBox_SelectedIndexChanged);
			// 
			// multiplicityLabel
			// 
			this.multiplicityLabel.AutoSize = true;
			this.multiplicityLabel.Location = new System.Drawing.Point(3, 87);
			this.multiplicityLabel.Name = "multiplicityLabel";
			this.multiplicityLabel.Size = new System.Drawing.Size(69, 13);
			this.multiplicityLabel.TabIndex = 6;
			this.multiplicityLabel.Text = "##Multiplicity";
			// 
			// multiplicityComboBox
			// 
			this.multiplicityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.multiplicityComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
			this.multiplicityComboBox.Location = new System.Drawing.Point(108, 84);
			this.multiplicityComboBox.Name = "multiplicityComboBox";
			this.multiplicityComboBox.Size = new System.Drawing.Size(353, 21);
			this.multiplicityComboBox.TabIndex = 7;
			this.multiplicityComboBox.SelectedIndexChanged += new System.EventHandler(this.multiplicityComboBox_SelectedIndexChanged);
			this.multiplicityComboBox.TextChanged += new System.EventHandler(this.multiplicityComboBox_TextChanged);
			// 
			// defaultValueLabel
			// 
			this.defaultValueLabel.AutoSize = true;
			this.defaultValueLabel.Location = new System.Drawing.Point(3, 33);
			this.defaultValueLabel.Name = "defaultValueLabel";
			this.defaultValueLabel.Size = new System.Drawing.Size(82, 13);
			this.defaultValueLabel.TabIndex = 2;
			this.defaultValueLabel.Text = "##DefaultValue";
			// 
			// typeLabel
			// 
			this.typeLabel.AutoSize = true;
			this.typeLabel.Location = new System.Drawing.Point(3, 6);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(45, 13);
			this.typeLabel.TabIndex = 0;
			this.typeLabel.Text = "##Type";
			// 
			// derivedUnionCheckBox
			// 
			this.derivedUnionCheckBox.AutoSize = true;
			this.derivedUnionCheckBox.Location = new System.Drawing.Point(6, 320);
			this.derivedUnionCheckBox.Name = "derivedUnionCheckBox";
			this.derivedUnionCheckBox.Size = new System.Drawing.Size(105, 17);
			this.derivedUnionCheckBox.TabIndex = 21;
			this.derivedUnionCheckBox.Text = "##DerivedUnion";
			this.derivedUnionCheckBox.UseVisualStyleBackColor = true;
			this.derivedUnionCheckBox.CheckedChanged += new System.EventHandler(this.derivedUnionCheckBox_CheckedChanged);
			// 
			// readOnlyCheckBox
			// 
			this.readOnlyCheckBox.AutoSize = true;
			this.readOnlyCheckBox.Location = new System.Drawing.Point(6, 274);
			this.readOnlyCheckBox.Name = "readOnlyCheckBox";
			this.readOnlyCheckBox.Size = new System.Drawing.Size(87, 17);
			this.readOnlyCheckBox.TabIndex = 19;
			this.readOnlyCheckBox.Text = "##ReadOnly";
			this.readOnlyCheckBox.UseVisualStyleBackColor = true;
			this.readOnlyCheckBox.CheckedChanged += new System.EventHandler(this.readOnlyCheckBox_CheckedChanged);
			// 
			// idCheckBox
			// 
			this.idCheckBox.AutoSize = true;
			this.idCheckBox.Location = new System.Drawing.Point(6, 251);
			this.idCheckBox.Name = "idCheckBox";
			this.idCheckBox.Size = new System.Drawing.Size(86, 17);
			this.idCheckBox.TabIndex = 18;
			this.idCheckBox.Text = "##IdModifier";
			this.idCheckBox.UseVisualStyleBackColor = true;
			this.idCheckBox.CheckedChanged += new System.EventHandler(this.idCheckBox_CheckedChanged);
			// 
			// derivedCheckBox
			// 
			this.derivedCheckBox.AutoSize = true;
			this.derivedCheckBox.Location = new System.Drawing.Point(6, 297);
			this.derivedCheckBox.Name = "derivedCheckBox";
			this.derivedCheckBox.Size = new System.Drawing.Size(77, 17);
			this.derivedCheckBox.TabIndex = 20;
			this.derivedCheckBox.Text = "##Derived";
			this.derivedCheckBox.UseVisualStyleBackColor = true;
			this.derivedCheckBox.CheckedChanged += new System.EventHandler(this.derivedCheckBox_CheckedChanged);
			// 
			// aggregationKindLabel
			// 
			this.aggregationKindLabel.AutoSize = true;
			this.aggregationKindLabel.Location = new System.Drawing.Point(3, 60);
			this.aggregationKindLabel.Name = "aggregationKindLabel";
			this.aggregationKindLabel.Size = new System.Drawing.Size(99, 13);
			this.aggregationKindLabel.TabIndex = 4;
			this.aggregationKindLabel.Text = "##AggregationKind";
			// 
			// aggregationKindComboBox
			// 
			this.aggregationKindComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.aggregationKindComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			this.aggregationKindComboBox.Location = new System.Drawing.Point(108, 57);
			this.aggregationKindComboBox.Name = "aggregationKindComboBox";
			this.aggregationKindComboBox.Size = new System.Drawing.Size(353, 21);
			this.aggregationKindComboBox.TabIndex = 5;
			// 
			// constraintTextBox
			// 
			this.constraintTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.constraintTextBox.Location = new System.Drawing.Point(108, 165);
			this.constraintTextBox.Name = "constraintTextBox";
			this.constraintTextBox.Size = new System.Drawing.Size(353, 20);
			this.constraintTextBox.TabIndex = 13;
			// 
			// constraintLabel
			// 
			this.constraintLabel.AutoSize = true;
			this.constraintLabel.Location = new System.Drawing.Point(3, 168);
			this.constraintLabel.Name = "constraintLabel";
			this.constraintLabel.Size = new System.Drawing.Size(68, 13);
			this.constraintLabel.TabIndex = 12;
			this.constraintLabel.Text = "##Constraint";
			// 
			// subsetsLabel
			// 
			this.subsetsLabel.AutoSize = true;
			this.subsetsLabel.Location = new System.Drawing.Point(3, 221);
			this.subsetsLabel.Name = "subsetsLabel";
			this.subsetsLabel.Size = new System.Drawing.Size(59, 13);
			this.subsetsLabel.TabIndex = 16;
			this.subsetsLabel.Text = "##Subsets";
			// 
			// subsetsComboBox
			// 
			this.subsetsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.subsetsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.subsetsComboBox.FormattingEnabled = true;
			this.subsetsComboBox.Location = new System.Drawing.Point(108, 218);
			this.subsetsComboBox.Name = "subsetsComboBox";
			this.subsetsComboBox.Size = new System.Drawing.Size(353, 21);
			this.subsetsComboBox.TabIndex = 17;
			// 
			// redefinesLabel
			// 
			this.redefinesLabel.AutoSize = true;
			this.redefinesLabel.Location = new System.Drawing.Point(3, 194);
			this.redefinesLabel.Name = "redefinesLabel";
			this.redefinesLabel.Size = new System.Drawing.Size(69, 13);
			this.redefinesLabel.TabIndex = 14;
			this.redefinesLabel.Text = "##Redefines";
			// 
			// redefinesComboBox
			// 
			this.redefinesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.redefinesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.redefinesComboBox.FormattingEnabled = true;
			this.redefinesComboBox.Location = new System.Drawing.Point(108, 191);
			this.redefinesComboBox.Name = "redefinesComboBox";
			this.redefinesComboBox.Size = new System.Drawing.Size(353, 21);
			this.redefinesComboBox.TabIndex = 15;
			// 
			// defaultValueComboBox
			// 
			this.defaultValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.defaultValueComboBox.FormattingEnabled = true;
			this.defaultValueComboBox.Location = new System.Drawing.Point(108, 30);
			this.defaultValueComboBox.Name = "defaultValueComboBox";
			this.defaultValueComboBox.Size = new System.Drawing.Size(353, 21);
			this.defaultValueComboBox.TabIndex = 3;
			// 
			// typePicker
			// 
			this.typePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.typePicker.DefaultValueComboBox = null;
			this.typePicker.Location = new System.Drawing.Point(108, 3);
			this.typePicker.Name = "typePicker";
			this.typePicker.Project = null;
			this.typePicker.SelectedType = null;
			this.typePicker.Size = new System.Drawing.Size(353, 24);
			this.typePicker.TabIndex = 1;
			// 
			// PropertyDefinitionControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.defaultValueComboBox);
			this.Controls.Add(this.subsetsLabel);
			this.Controls.Add(this.subsetsComboBox);
			this.Controls.Add(this.redefinesLabel);
			this.Controls.Add(this.redefinesComboBox);
			this.Controls.Add(this.constraintTextBox);
			this.Controls.Add(this.constraintLabel);
			this.Controls.Add(this.aggregationKindLabel);
			this.Controls.Add(this.aggregationKindComboBox);
			this.Controls.Add(this.derivedCheckBox);
			this.Controls.Add(this.derivedUnionCheckBox);
			this.Controls.Add(this.readOnlyCheckBox);
			this.Controls.Add(this.idCheckBox);
			this.Controls.Add(this.uniquenessLabel);
			this.Controls.Add(this.uniquenessComboBox);
			this.Controls.Add(this.orderingLabel);
			this.Controls.Add(this.orderingComboBox);
			this.Controls.Add(this.multiplicityLabel);
			this.Controls.Add(this.multiplicityComboBox);
			this.Controls.Add(this.defaultValueLabel);
			this.Controls.Add(this.typeLabel);
			this.Controls.Add(this.typePicker);
			this.Name = "PropertyDefinitionControl";
			this.Size = new System.Drawing.Size(464, 351);
			this.Load += new System.EventHandler(this.PropertyDefinitionControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label uniquenessLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox uniquenessComboBox;
		private System.Windows.Forms.Label orderingLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox orderingComboBox;
		private System.Windows.Forms.Label multiplicityLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox multiplicityComboBox;
		private System.Windows.Forms.Label defaultValueLabel;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.CheckBox derivedUnionCheckBox;
		private System.Windows.Forms.CheckBox readOnlyCheckBox;
		private System.Windows.Forms.CheckBox idCheckBox;
		private System.Windows.Forms.CheckBox derivedCheckBox;
		private System.Windows.Forms.Label aggregationKindLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox aggregationKindComboBox;
		private System.Windows.Forms.TextBox constraintTextBox;
		private System.Windows.Forms.Label constraintLabel;
		private System.Windows.Forms.Label subsetsLabel;
		private System.Windows.Forms.ComboBox subsetsComboBox;
		private System.Windows.Forms.Label redefinesLabel;
		private System.Windows.Forms.ComboBox redefinesComboBox;
		private System.Windows.Forms.ComboBox defaultValueComboBox;
		private ElleRen.Dialogs.Properties.TypePicker typePicker;
	}
}
