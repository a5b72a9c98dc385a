/*
 * Lets the user edit the borders of a BordersDefinition one side at a time. A BordersEditor picks
 * the side, and a width spinner and a color combo edit that side. Picking a side copies its width
 * and color into the inputs while the updating flag is set, so the inputs' own change handlers do
 * not write those values back. A user edit in either input calls ChangeSelectedBorderProperties
 * and raises ValueChanged. Assigning EditedBorders clears WasChanged, so WasChanged turns true
 * only after a user edit.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Controls.ColorCombo;
using GarreTix.Localization;

namespace ElleRen.Forms.ProjectDocumenting.Themes
{
	public class BorderDefinitionEditor : System.Windows.Forms.UserControl, ILocalizable
	{
		private System.ComponentModel.IContainer components = null;
		private GarreTix.Controls.ColorCombo.ColorComboBox colorComboBox;
		private System.Windows.Forms.Label colorLabel;
		private System.Windows.Forms.Label borderWidthLabel;
		private BordersEditor bordersEditor;
		private System.Windows.Forms.GroupBox bordersGroupBox;
		private System.Windows.Forms.GroupBox editedBorderGroupBox;
		private GarreTix.Controls.ThemedControls.ThemedNumericUpDown borderWidthNumericUpDown;
		/// <summary>
		/// suppressEvents silences ValueChanged while a new definition is loaded. The separate
		/// updating flag blocks write-backs while the inputs are being filled.
		/// </summary>
		private bool suppressEvents = false;

		private bool wasChanged = false;
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BordersDefinition EditedBorders
		{
			get
			{
				return this.bordersEditor.Definition;
			}
			set
			{
				this.suppressEvents = true;
				this.bordersEditor.Definition = value;
				// WasChanged is cleared after the new definition is in place, so a freshly loaded
				// definition counts as unchanged.
				this.WasChanged = false;
				this.suppressEvents = false;
			}
		}
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public bool WasChanged
		{
			get { return wasChanged; }
			set { this.wasChanged = value; }
		}
		
		public event System.EventHandler ValueChanged;

		/// <summary>
		/// WasChanged is set before subscribers are notified, so a ValueChanged handler already
		/// sees it as true.
		/// </summary>
		protected virtual void OnValueChanged(System.EventArgs e)
		{
			if (this.suppressEvents)
				return;
			this.WasChanged = true;
			if (this.ValueChanged != null)
				this.ValueChanged(this, e);
		}
		public BorderDefinitionEditor()
		{
			this.InitializeComponent();
			ApplyLocalization();
		}

		private bool updating = false;
		private void BorderWidthNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.updating)
				return;
			// The decimal value is truncated to int; the spinner allows 0 to 100 with no decimals.
			// If the selected side has no border yet, black is used. For example, choosing Top
			// with no top border and entering 3 creates a BorderDefinition of width 3 in black.
			this.bordersEditor.ChangeSelectedBorderProperties((int)this.borderWidthNumericUpDown.Value,
				this.bordersEditor.SelectedBorder?.Color ?? System.Drawing.Color.Black);
			OnValueChanged(System.EventArgs.Empty);
		}

		private void ColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
		{
			if (this.updating)
				return;
			// If the selected side has no border yet, width 1 is used together with the chosen
			// color.
			this.bordersEditor.ChangeSelectedBorderProperties(
				(int)(this.bordersEditor.SelectedBorder?.Width ?? 1),
				this.colorComboBox.SelectedColor);
			OnValueChanged(System.EventArgs.Empty);
		}

		private void BordersEditor_SelectedBorderChanged(object sender, BorderEventArgs e)
		{
			this.updating = true;
			// The inputs are disabled only when no side is selected. A selected side with no
			// definition shows width 1 and black, but no border is created until the user edits
			// one of the inputs.
			if (e.BorderDefinition == null && this.bordersEditor.SelectedBorderType == BorderType.None)
			{
				this.borderWidthNumericUpDown.Enabled = false;
				this.colorComboBox.Enabled = false;
			}
			else
			{
				BorderDefinition border = e.BorderDefinition ?? new BorderDefinition(1, System.Drawing.Color.Black);
				this.borderWidthNumericUpDown.Enabled = true;
				this.colorComboBox.Enabled = true;
				this.borderWidthNumericUpDown.Value = (decimal) border.Width;
				this.colorComboBox.SelectedColor = border.Color;
			}
			this.updating = false;
		}

		/// <summary>
		/// Sets localized text to controls. This information comes from Localizer object.
		/// </summary>
		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "BorderDefinitionEditor"; }
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.colorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
			this.colorLabel = new System.Windows.Forms.Label();
			this.borderWidthLabel = new System.Windows.Forms.Label();
			this.bordersEditor = new ElleRen.Forms.ProjectDocumenting.Themes.BordersEditor();
			this.bordersGroupBox = new System.Windows.Forms.GroupBox();
			this.editedBorderGroupBox = new System.Windows.Forms.GroupBox();
			this.borderWidthNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			this.bordersGroupBox.SuspendLayout();
			this.editedBorderGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.borderWidthNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// colorComboBox
			// 
			this.colorComboBox.Enabled = false;
			this.colorComboBox.Location = new System.Drawing.Point(139, 19);
			this.colorComboBox.Name = "colorComboBox";
			this.colorComboBox.SelectedColor = System.Drawing.Color.Black;
			this.colorComboBox.Size = new System.Drawing.Size(126, 23);
			this.colorComboBox.TabIndex = 29;
			this.colorComboBox.ColorChanged += new GarreTix.Controls.ColorCombo.ColorChangedHandler(this.ColorComboBox_ColorChanged);
			// 
			// ColorLabel
			// 
			this.colorLabel.AutoSize = true;
			this.colorLabel.Location = new System.Drawing.Point(6, 22);
			this.colorLabel.Name = "colorLabel";
			this.colorLabel.Size = new System.Drawing.Size(50, 15);
			this.colorLabel.TabIndex = 28;
			this.colorLabel.Text = "##Color";
			// 
			// BorderWidthLabel
			// 
			this.borderWidthLabel.AutoSize = true;
			this.borderWidthLabel.Location = new System.Drawing.Point(6, 51);
			this.borderWidthLabel.Name = "borderWidthLabel";
			this.borderWidthLabel.Size = new System.Drawing.Size(88, 15);
			this.borderWidthLabel.TabIndex = 30;
			this.borderWidthLabel.Text = "##BorderWidth";
			// 
			// bordersEditor
			// 
			this.bordersEditor.Definition = null;
			this.bordersEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bordersEditor.Location = new System.Drawing.Point(3, 19);
			this.bordersEditor.Name = "bordersEditor";
			this.bordersEditor.SelectedBorder = null;
			this.bordersEditor.SelectedBorderType = BorderType.None;
			this.bordersEditor.Size = new System.Drawing.Size(137, 94);
			this.bordersEditor.TabIndex = 31;
			this.bordersEditor.SelectedBorderChanged += new ElleRen.Forms.ProjectDocumenting.Themes.BordersEditor.BorderEventHandler(this.BordersEditor_SelectedBorderChanged);
			// 
			// bordersGroupBox
			// 
			this.bordersGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.bordersGroupBox.Controls.Add(this.bordersEditor);
			this.bordersGroupBox.Location = new System.Drawing.Point(0, 0);
			this.bordersGroupBox.Name = "bordersGroupBox";
			this.bordersGroupBox.Size = new System.Drawing.Size(143, 116);
			this.bordersGroupBox.TabIndex = 32;
			this.bordersGroupBox.TabStop = false;
			this.bordersGroupBox.Text = "##Borders";
			// 
			// editedBorderGroupBox
			// 
			this.editedBorderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.editedBorderGroupBox.Controls.Add(this.borderWidthNumericUpDown);
			this.editedBorderGroupBox.Controls.Add(this.colorLabel);
			this.editedBorderGroupBox.Controls.Add(this.colorComboBox);
			this.editedBorderGroupBox.Controls.Add(this.borderWidthLabel);
			this.editedBorderGroupBox.Location = new System.Drawing.Point(149, 0);
			this.editedBorderGroupBox.Name = "editedBorderGroupBox";
			this.editedBorderGroupBox.Size = new System.Drawing.Size(338, 116);
			this.editedBorderGroupBox.TabIndex = 33;
			this.editedBorderGroupBox.TabStop = false;
			this.editedBorderGroupBox.Text = "##EditedBorder";
			// 
			// borderWidthNumericUpDown
			// 
			this.borderWidthNumericUpDown.AutoHeight = true;
			this.borderWidthNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.borderWidthNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.borderWidthNumericUpDown.ButtonSize = 20;
			this.borderWidthNumericUpDown.DecimalPlaces = 0;
			this.borderWidthNumericUpDown.Enabled = false;
			this.borderWidthNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.borderWidthNumericUpDown.Location = new System.Drawing.Point(139, 48);
			this.borderWidthNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.borderWidthNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.borderWidthNumericUpDown.Name = "borderWidthNumericUpDown";
			this.borderWidthNumericUpDown.ShowBorder = true;
			this.borderWidthNumericUpDown.Size = new System.Drawing.Size(126, 22);
			this.borderWidthNumericUpDown.TabIndex = 31;
			this.borderWidthNumericUpDown.ThousandsSeparator = false;
			this.borderWidthNumericUpDown.UseDefaultTheme = true;
			this.borderWidthNumericUpDown.UseSystemTheme = true;
			this.borderWidthNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.borderWidthNumericUpDown.ValueChanged += new System.EventHandler(this.BorderWidthNumericUpDown_ValueChanged);
			// 
			// BorderDefinitionEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.editedBorderGroupBox);
			this.Controls.Add(this.bordersGroupBox);
			this.Name = "BorderDefinitionEditor";
			this.Size = new System.Drawing.Size(487, 116);
			this.bordersGroupBox.ResumeLayout(false);
			this.editedBorderGroupBox.ResumeLayout(false);
			this.editedBorderGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.borderWidthNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}
	}
	/// <summary>
	/// Carries the BorderDefinition of the newly selected side. It is null when that side has no
	/// border or when no side is selected.
	/// </summary>
	public class BorderEventArgs : System.EventArgs
	{
		public BorderDefinition BorderDefinition { get; private set; }
		public BorderEventArgs(BorderDefinition borderDefinition)
		{
			BorderDefinition = borderDefinition;
		}
	}
}
