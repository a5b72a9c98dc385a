/*
 * A dialog that edits a page definition: page size, four margins, and header and footer offsets,
 * all in one chosen length unit. The constructor builds and themes the controls, fills the format
 * list, copies the definition into the text boxes and then binds the unit combo. Picking a format
 * fills width, height and unit. Typing a width or height resets the format to Custom and re-syncs
 * the orientation buttons, and picking an orientation swaps width and height when they disagree
 * with it. Changing the unit converts all value boxes from activeUnit, and OK parses every box
 * into a new DefinitionPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	public class PageForm : DialogForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only OkButton_Click or the Result setter assigns this, so it stays null after Cancel
		/// unless a caller set it.
		/// </summary>
		private DefinitionPage result;
		/// <summary>
		/// The unit the text boxes are currently expressed in; the unit handler converts from it
		/// and then updates it.
		/// </summary>
		private LengthUnit activeUnit;

		private Button okButton;
		private Button cancelButton;
		private GroupBox sizeGroupBox;
		private ThemedTextBox heightTextBox;
		private Label heightLabel;
		private ThemedTextBox widthTextBox;
		private Label widthLabel;
		private GroupBox marginsGroupBox;
		private ThemedTextBox bottomTextBox;
		private Label bottomLabel;
		private ThemedTextBox topTextBox;
		private Label topLabel;
		private ThemedTextBox rightTextBox;
		private Label rightLabel;
		private ThemedTextBox leftTextBox;
		private Label leftLabel;
		private Label unitLabel1;
		private ThemedComboBox unitComboBox;
		private Label unitLabel2;
		private Label unitLabel5;
		private Label unitLabel4;
		private Label unitLabel3;
		private GroupBox headersFootersGroupBox;
		private Label unitLabel7;
		private Label unitLabel6;
		private ThemedTextBox footerHeightTextBox;
		private Label footerHeightLabel;
		private ThemedTextBox headerHeightTextBox;
		private Label headerHeightLabel;
		private ThemedComboBox formatComboBox;
		private Label formatLabel;
		private RadioButton landscapeRadioButton;
		private RadioButton portraitRadioButton;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DefinitionPage Result
		{
			get { return result; }
			set { result = value; }
		}

		public PageForm(DefinitionPage definition)
		{
			this.InitializeComponent();
			this.InitializeScalingAndTheme();

			this.InitializeFormats();
			// BindDefinition sets activeUnit before the unit combo is bound. If binding raises
			// SelectedIndexChanged with the definition's unit, the handler sees no change and
			// converts nothing.
			this.BindDefinition(definition);

			UnitDialogHelper.BindUnits(this.unitComboBox, definition.Unit, GetLabels());
		}

		private void InitializeFormats()
		{
			List<PageFormat> formats = PageFormat.GetAllFormats();
			// The Custom entry sits at index 0 with a zero size; the width and height handlers
			// select index 0 to mean a manual size.
			formats.Insert(0, new PageFormat("Custom", 0, 0, LengthUnit.Centimeter));

			this.formatComboBox.SetItems(formats);
			this.formatComboBox.SelectedIndex = 0;
		}

		private void BindDefinition(DefinitionPage definition)
		{
			this.activeUnit = definition.Unit;
			this.widthTextBox.Text = definition.Size.Width.ToString();
			this.heightTextBox.Text = definition.Size.Height.ToString();

			this.leftTextBox.Text = definition.Margins.Left.ToString();
			this.rightTextBox.Text = definition.Margins.Right.ToString();
			this.topTextBox.Text = definition.Margins.Top.ToString();
			this.bottomTextBox.Text = definition.Margins.Bottom.ToString();

			this.headerHeightTextBox.Text = definition.HeaderOffset.ToString();
			this.footerHeightTextBox.Text = definition.FooterOffset.ToString();
		}

		private void FormatComboBox_SelectedItemChanged(object sender, EventArgs e)
		{
			// The focus check limits this to the user's own picks. When the text handlers set
			// index 0, Custom's 0 by 0 size does not overwrite the boxes.
			if(this.formatComboBox.Focused && this.formatComboBox.SelectedItem is PageFormat format)
			{
				// The width box is not focused here, so its TextChanged handler keeps the chosen
				// format instead of switching to Custom.
				this.widthTextBox.Text = format.Width.ToString();
				this.heightTextBox.Text = format.Height.ToString();
				this.unitComboBox.SelectedItem = format.Unit;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			this.result = new DefinitionPage();

			// The cast needs a unit to be selected in the combo.
			this.result.Unit = (LengthUnit)this.unitComboBox.SelectedItem;
			// Each box is parsed with 0 as the fallback value passed to ParseFloat.
			this.result.Margins = new GarreTix.Common.TextRendering.Margins(
				Parsers.ParseFloat(this.leftTextBox.Text, 0),
				Parsers.ParseFloat(this.rightTextBox.Text, 0),
				Parsers.ParseFloat(this.topTextBox.Text, 0),
				Parsers.ParseFloat(this.bottomTextBox.Text, 0));

			this.result.Size = new System.Drawing.SizeF(
				Parsers.ParseFloat(this.widthTextBox.Text, 0),
				Parsers.ParseFloat(this.heightTextBox.Text, 0));

			this.result.HeaderOffset = Parsers.ParseFloat(this.headerHeightTextBox.Text, 0);
			this.result.FooterOffset = Parsers.ParseFloat(this.footerHeightTextBox.Text, 0);
		}

		public override string LocalizedFormName
		{
			get { return "Page"; }
		}

		private void UnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			LengthUnit newUnit = (LengthUnit)this.unitComboBox.SelectedItem;

			// Conversion runs only on a real unit change; reselecting the same unit leaves the
			// values as typed.
			if(this.activeUnit != newUnit)
			{
				UnitDialogHelper.SetNewUnit(
					this.activeUnit, newUnit, 
					this.GetValueTextBoxes(), 
					this.DeviceDpi);

				this.activeUnit = newUnit;
				this.SetUnitLabels();
			}
		}

		/// <summary>
		/// These are all eight numeric boxes, converted together on a unit change.
		/// </summary>
		private ThemedTextBox[] GetValueTextBoxes()
		{
			return new ThemedTextBox[]
			{
				this.widthTextBox,
				this.heightTextBox,
				this.leftTextBox,
				this.rightTextBox,
				this.topTextBox,
				this.bottomTextBox,
				this.headerHeightTextBox,
				this.footerHeightTextBox
			};
		}

		private void SetUnitLabels()
		{
			UnitDialogHelper.SetUnitLabels(this.activeUnit, this.GetLabels());
		}

		/// <summary>
		/// These are the seven unit captions next to the value boxes, used both at binding and
		/// after each unit change.
		/// </summary>
		private Label[] GetLabels()
		{
			return new Label[]
			{
				this.unitLabel1,
				this.unitLabel2,
				this.unitLabel3,
				this.unitLabel4,
				this.unitLabel5,
				this.unitLabel6,
				this.unitLabel7
			};
		}

		/// <summary>
		/// Handle user changing width - if the format is set to a non-custom format, switch to Custom
		/// </summary>
		private void WidthTextBox_TextChanged(object sender, EventArgs e)
		{
			// The focus check separates typing from programmatic changes such as format selection
			// or BindDefinition.
			if (this.widthTextBox.Focused)
			{
				// User edited manually, set to Custom
				this.formatComboBox.SelectedIndex = 0; 
			}

			this.UpdateOrientationSetting();
		}

		/// <summary>
		/// Update the portrait/landscape radio buttons 
		/// </summary>
		private void UpdateOrientationSetting()
		{
			// Width 29.7 and height 21 select landscape, while equal values select portrait. Text
			// that fails to parse leaves both buttons as they are.
			if (double.TryParse(this.widthTextBox.Text, out var width) && double.TryParse(this.heightTextBox.Text, out var height))
			{
				if (width > height)
				{
					// Checking this raises CheckedChanged, but the button already matches the
					// comparison, so no swap follows.
					this.landscapeRadioButton.Checked = true;
				}
				else
				{
					this.portraitRadioButton.Checked = true;
				}
			}
		}

		/// <summary>
		/// Handle user changing height - if the format is set to a non-custom format, switch to Custom
		/// </summary>
		private void HeightTextBox_TextChanged(object sender, EventArgs e)
		{
			if (this.heightTextBox.Focused)
			{
				// User edited manually, set to Custom
				this.formatComboBox.SelectedIndex = 0;
			}

			this.UpdateOrientationSetting();
		}

		private void PortraitRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.portraitRadioButton.Checked)
			{

				// For example, choosing portrait while width is 29.7 and height is 21 swaps them
				// to 21 by 29.7.
				if (double.TryParse(this.widthTextBox.Text, out var width) && double.TryParse(this.heightTextBox.Text, out var height))
				{
					if (width > height)
					{
						this.SwapDimensions();
					}
				}
			} 
		}

		private void LandscapeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.landscapeRadioButton.Checked)
			{
				if (double.TryParse(this.widthTextBox.Text, out var width) && double.TryParse(this.heightTextBox.Text, out var height))
				{
					if (width < height)
					{
						this.SwapDimensions();
					}
				}
			}
		}

		private void SwapDimensions()
		{
			// Temporarily disable events to avoid recursion
			this.widthTextBox.TextChanged -= WidthTextBox_TextChanged;
			this.heightTextBox.TextChanged -= HeightTextBox_TextChanged;

			var widthText = this.widthTextBox.Text;
			this.widthTextBox.Text = this.heightTextBox.Text;
			this.heightTextBox.Text = widthText;

			this.widthTextBox.TextChanged += WidthTextBox_TextChanged;
			this.heightTextBox.TextChanged += HeightTextBox_TextChanged;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed on an explicit Dispose and when the designer container
			// was created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.sizeGroupBox = new GroupBox();
			this.formatComboBox = new ThemedComboBox();
			this.formatLabel = new Label();
			this.unitLabel1 = new Label();
			this.unitComboBox = new ThemedComboBox();
			this.heightTextBox = new ThemedTextBox();
			this.heightLabel = new Label();
			this.widthTextBox = new ThemedTextBox();
			this.widthLabel = new Label();
			this.marginsGroupBox = new GroupBox();
			this.unitLabel5 = new Label();
			this.unitLabel4 = new Label();
			this.unitLabel3 = new Label();
			this.unitLabel2 = new Label();
			this.bottomTextBox = new ThemedTextBox();
			this.bottomLabel = new Label();
			this.topTextBox = new ThemedTextBox();
			this.topLabel = new Label();
			this.rightTextBox = new ThemedTextBox();
			this.rightLabel = new Label();
			this.leftTextBox = new ThemedTextBox();
			this.leftLabel = new Label();
			this.headersFootersGroupBox = new GroupBox();
			this.unitLabel7 = new Label();
			this.unitLabel6 = new Label();
			this.footerHeightTextBox = new ThemedTextBox();
			this.footerHeightLabel = new Label();
			this.headerHeightTextBox = new ThemedTextBox();
			this.headerHeightLabel = new Label();
			this.portraitRadioButton = new RadioButton();
			this.landscapeRadioButton = new RadioButton();
			this.sizeGroupBox.SuspendLayout();
			this.marginsGroupBox.SuspendLayout();
			this.headersFootersGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(204, 397);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "%%Buttons.Ok";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.OkButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(285, 397);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// sizeGroupBox
			// 
			this.sizeGroupBox.Controls.Add(this.landscapeRadioButton);
			this.sizeGroupBox.Controls.Add(this.portraitRadioButton);
			this.sizeGroupBox.Controls.Add(this.formatComboBox);
			this.sizeGroupBox.Controls.Add(this.formatLabel);
			this.sizeGroupBox.Controls.Add(this.unitLabel1);
			this.sizeGroupBox.Controls.Add(this.unitComboBox);
			this.sizeGroupBox.Controls.Add(this.heightTextBox);
			this.sizeGroupBox.Controls.Add(this.heightLabel);
			this.sizeGroupBox.Controls.Add(this.widthTextBox);
			this.sizeGroupBox.Controls.Add(this.widthLabel);
			this.sizeGroupBox.Location = new Point(12, 12);
			this.sizeGroupBox.Name = "sizeGroupBox";
			this.sizeGroupBox.Size = new System.Drawing.Size(348, 144);
			this.sizeGroupBox.TabIndex = 0;
			this.sizeGroupBox.TabStop = false;
			this.sizeGroupBox.Text = "##Size";
			// 
			// formatComboBox
			// 
			this.formatComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.formatComboBox.AutoCompleteFromDropDown = false;
			this.formatComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.formatComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.formatComboBox.AutoHeight = true;
			this.formatComboBox.BackColor = SystemColors.Window;
			this.formatComboBox.BorderColor = SystemColors.WindowFrame;
			this.formatComboBox.ButtonSize = 20;
			this.formatComboBox.CustomItemDrawing = false;
			this.formatComboBox.DisplayMember = null;
			this.formatComboBox.DropDownHeight = 0;
			this.formatComboBox.DropDownKind = ComboBoxKind.Columns;
			this.formatComboBox.DropDownWidth = 0;
			this.formatComboBox.ItemHeight = null;
			this.formatComboBox.ItemOffset = 3;
			this.formatComboBox.ItemPadding = new Padding(2, 2, 2, 2);
			this.formatComboBox.Location = new Point(103, 22);
			this.formatComboBox.MaxDropDownItems = 10;
			this.formatComboBox.MaxLength = 32767;
			this.formatComboBox.Name = "formatComboBox";
			this.formatComboBox.SelectedIndex = -1;
			this.formatComboBox.SelectionLength = 0;
			this.formatComboBox.SelectionStart = 0;
			this.formatComboBox.ShowBorder = true;
			this.formatComboBox.Size = new System.Drawing.Size(239, 24);
			this.formatComboBox.TabIndex = 1;
			this.formatComboBox.UseDefaultTheme = true;
			this.formatComboBox.UseSystemTheme = true;
			this.formatComboBox.ValueMember = null;
			this.formatComboBox.SelectedItemChanged += new EventHandler(this.FormatComboBox_SelectedItemChanged);
			// 
			// formatLabel
			// 
			this.formatLabel.AutoSize = true;
			this.formatLabel.Location = new Point(15, 26);
			this.formatLabel.Name = "formatLabel";
			this.formatLabel.Size = new System.Drawing.Size(59, 15);
			this.formatLabel.TabIndex = 0;
			this.formatLabel.Text = "##Format";
			// 
			// unitLabel1
			// 
			this.unitLabel1.AutoSize = true;
			this.unitLabel1.Location = new Point(238, 110);
			this.unitLabel1.Name = "unitLabel1";
			this.unitLabel1.Size = new System.Drawing.Size(12, 15);
			this.unitLabel1.TabIndex = 9;
			this.unitLabel1.Text = "-";
			// 
			// unitComboBox
			// 
			this.unitComboBox.AutoCompleteFromDropDown = false;
			this.unitComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.unitComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.unitComboBox.AutoHeight = true;
			this.unitComboBox.BackColor = SystemColors.Window;
			this.unitComboBox.BorderColor = SystemColors.WindowFrame;
			this.unitComboBox.ButtonSize = 20;
			this.unitComboBox.CustomItemDrawing = false;
			this.unitComboBox.DisplayMember = null;
			this.unitComboBox.DropDownHeight = 0;
			this.unitComboBox.DropDownKind = ComboBoxKind.Columns;
			this.unitComboBox.DropDownWidth = 0;
			this.unitComboBox.ItemHeight = null;
			this.unitComboBox.ItemOffset = 3;
			this.unitComboBox.ItemPadding = new Padding(2, 2, 2, 2);
			this.unitComboBox.Location = new Point(238, 80);
			this.unitComboBox.MaxDropDownItems = 10;
			this.unitComboBox.MaxLength = 32767;
			this.unitComboBox.Name = "unitComboBox";
			this.unitComboBox.SelectedIndex = -1;
			this.unitComboBox.SelectionLength = 0;
			this.unitComboBox.SelectionStart = 0;
			this.unitComboBox.ShowBorder = true;
			this.unitComboBox.Size = new System.Drawing.Size(104, 24);
			this.unitComboBox.TabIndex = 6;
			this.unitComboBox.UseDefaultTheme = true;
			this.unitComboBox.UseSystemTheme = true;
			this.unitComboBox.ValueMember = null;
			this.unitComboBox.SelectedIndexChanged += new EventHandler(this.UnitComboBox_SelectedIndexChanged);
			// 
			// heightTextBox
			// 
			this.heightTextBox.AcceptsReturn = false;
			this.heightTextBox.AcceptsTab = false;
			this.heightTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.heightTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.heightTextBox.AutoHeight = true;
			this.heightTextBox.BackColor = SystemColors.Window;
			this.heightTextBox.BorderColor = SystemColors.WindowFrame;
			this.heightTextBox.CharacterCasing = CharacterCasing.Normal;
			this.heightTextBox.Location = new Point(103, 107);
			this.heightTextBox.MaxLength = 32767;
			this.heightTextBox.Modified = false;
			this.heightTextBox.Multiline = false;
			this.heightTextBox.Name = "heightTextBox";
			this.heightTextBox.PasswordChar = '\0';
			this.heightTextBox.ReadOnly = false;
			this.heightTextBox.ScrollBars = ScrollBars.None;
			this.heightTextBox.SelectedText = "";
			this.heightTextBox.SelectionLength = 0;
			this.heightTextBox.SelectionStart = 0;
			this.heightTextBox.ShowBorder = true;
			this.heightTextBox.Size = new System.Drawing.Size(129, 22);
			this.heightTextBox.TabIndex = 8;
			this.heightTextBox.TextAlign = HorizontalAlignment.Left;
			this.heightTextBox.UseDefaultTheme = true;
			this.heightTextBox.UseSystemPasswordChar = false;
			this.heightTextBox.UseSystemTheme = true;
			this.heightTextBox.WaterMarkText = "";
			this.heightTextBox.WordWrap = true;
			this.heightTextBox.TextChanged += new EventHandler(this.HeightTextBox_TextChanged);
			// 
			// heightLabel
			// 
			this.heightLabel.AutoSize = true;
			this.heightLabel.Location = new Point(15, 110);
			this.heightLabel.Name = "heightLabel";
			this.heightLabel.Size = new System.Drawing.Size(57, 15);
			this.heightLabel.TabIndex = 7;
			this.heightLabel.Text = "##Height";
			// 
			// widthTextBox
			// 
			this.widthTextBox.AcceptsReturn = false;
			this.widthTextBox.AcceptsTab = false;
			this.widthTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.widthTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.widthTextBox.AutoHeight = true;
			this.widthTextBox.BackColor = SystemColors.Window;
			this.widthTextBox.BorderColor = SystemColors.WindowFrame;
			this.widthTextBox.CharacterCasing = CharacterCasing.Normal;
			this.widthTextBox.Location = new Point(103, 81);
			this.widthTextBox.MaxLength = 32767;
			this.widthTextBox.Modified = false;
			this.widthTextBox.Multiline = false;
			this.widthTextBox.Name = "widthTextBox";
			this.widthTextBox.PasswordChar = '\0';
			this.widthTextBox.ReadOnly = false;
			this.widthTextBox.ScrollBars = ScrollBars.None;
			this.widthTextBox.SelectedText = "";
			this.widthTextBox.SelectionLength = 0;
			this.widthTextBox.SelectionStart = 0;
			this.widthTextBox.ShowBorder = true;
			this.widthTextBox.Size = new System.Drawing.Size(129, 22);
			this.widthTextBox.TabIndex = 5;
			this.widthTextBox.TextAlign = HorizontalAlignment.Left;
			this.widthTextBox.UseDefaultTheme = true;
			this.widthTextBox.UseSystemPasswordChar = false;
			this.widthTextBox.UseSystemTheme = true;
			this.widthTextBox.WaterMarkText = "";
			this.widthTextBox.WordWrap = true;
			this.widthTextBox.TextChanged += new EventHandler(this.WidthTextBox_TextChanged);
			// 
			// widthLabel
			// 
			this.widthLabel.AutoSize = true;
			this.widthLabel.Location = new Point(15, 84);
			this.widthLabel.Name = "widthLabel";
			this.widthLabel.Size = new System.Drawing.Size(53, 15);
			this.widthLabel.TabIndex = 4;
			this.widthLabel.Text = "##Width";
			// 
			// marginsGroupBox
			// 
			this.marginsGroupBox.Controls.Add(this.unitLabel5);
			this.marginsGroupBox.Controls.Add(this.unitLabel4);
			this.marginsGroupBox.Controls.Add(this.unitLabel3);
			this.marginsGroupBox.Controls.Add(this.unitLabel2);
			this.marginsGroupBox.Controls.Add(this.bottomTextBox);
			this.marginsGroupBox.Controls.Add(this.bottomLabel);
			this.marginsGroupBox.Controls.Add(this.topTextBox);
			this.marginsGroupBox.Controls.Add(this.topLabel);
			this.marginsGroupBox.Controls.Add(this.rightTextBox);
			this.marginsGroupBox.Controls.Add(this.rightLabel);
			this.marginsGroupBox.Controls.Add(this.leftTextBox);
			this.marginsGroupBox.Controls.Add(this.leftLabel);
			this.marginsGroupBox.Location = new Point(12, 162);
			this.marginsGroupBox.Name = "marginsGroupBox";
			this.marginsGroupBox.Size = new System.Drawing.Size(348, 123);
			this.marginsGroupBox.TabIndex = 1;
			this.marginsGroupBox.TabStop = false;
			this.marginsGroupBox.Text = "##Margins";
			// 
			// unitLabel5
			// 
			this.unitLabel5.AutoSize = true;
			this.unitLabel5.Location = new Point(238, 100);
			this.unitLabel5.Name = "unitLabel5";
			this.unitLabel5.Size = new System.Drawing.Size(12, 15);
			this.unitLabel5.TabIndex = 11;
			this.unitLabel5.Text = "-";
			// 
			// unitLabel4
			// 
			this.unitLabel4.AutoSize = true;
			this.unitLabel4.Location = new Point(238, 74);
			this.unitLabel4.Name = "unitLabel4";
			this.unitLabel4.Size = new System.Drawing.Size(12, 15);
			this.unitLabel4.TabIndex = 8;
			this.unitLabel4.Text = "-";
			// 
			// unitLabel3
			// 
			this.unitLabel3.AutoSize = true;
			this.unitLabel3.Location = new Point(238, 48);
			this.unitLabel3.Name = "unitLabel3";
			this.unitLabel3.Size = new System.Drawing.Size(12, 15);
			this.unitLabel3.TabIndex = 5;
			this.unitLabel3.Text = "-";
			// 
			// unitLabel2
			// 
			this.unitLabel2.AutoSize = true;
			this.unitLabel2.Location = new Point(238, 26);
			this.unitLabel2.Name = "unitLabel2";
			this.unitLabel2.Size = new System.Drawing.Size(12, 15);
			this.unitLabel2.TabIndex = 2;
			this.unitLabel2.Text = "-";
			// 
			// bottomTextBox
			// 
			this.bottomTextBox.AcceptsReturn = false;
			this.bottomTextBox.AcceptsTab = false;
			this.bottomTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.bottomTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.bottomTextBox.AutoHeight = true;
			this.bottomTextBox.BackColor = SystemColors.Window;
			this.bottomTextBox.BorderColor = SystemColors.WindowFrame;
			this.bottomTextBox.CharacterCasing = CharacterCasing.Normal;
			this.bottomTextBox.Location = new Point(103, 97);
			this.bottomTextBox.MaxLength = 32767;
			this.bottomTextBox.Modified = false;
			this.bottomTextBox.Multiline = false;
			this.bottomTextBox.Name = "bottomTextBox";
			this.bottomTextBox.PasswordChar = '\0';
			this.bottomTextBox.ReadOnly = false;
			this.bottomTextBox.ScrollBars = ScrollBars.None;
			this.bottomTextBox.SelectedText = "";
			this.bottomTextBox.SelectionLength = 0;
			this.bottomTextBox.SelectionStart = 0;
			this.bottomTextBox.ShowBorder = true;
			this.bottomTextBox.Size = new System.Drawing.Size(129, 22);
			this.bottomTextBox.TabIndex = 10;
			this.bottomTextBox.TextAlign = HorizontalAlignment.Left;
			this.bottomTextBox.UseDefaultTheme = true;
			this.bottomTextBox.UseSystemPasswordChar = false;
			this.bottomTextBox.UseSystemTheme = true;
			this.bottomTextBox.WaterMarkText = "";
			this.bottomTextBox.WordWrap = true;
			// 
			// bottomLabel
			// 
			this.bottomLabel.AutoSize = true;
			this.bottomLabel.Location = new Point(15, 100);
			this.bottomLabel.Name = "bottomLabel";
			this.bottomLabel.Size = new System.Drawing.Size(61, 15);
			this.bottomLabel.TabIndex = 9;
			this.bottomLabel.Text = "##Bottom";
			// 
			// topTextBox
			// 
			this.topTextBox.AcceptsReturn = false;
			this.topTextBox.AcceptsTab = false;
			this.topTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.topTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.topTextBox.AutoHeight = true;
			this.topTextBox.BackColor = SystemColors.Window;
			this.topTextBox.BorderColor = SystemColors.WindowFrame;
			this.topTextBox.CharacterCasing = CharacterCasing.Normal;
			this.topTextBox.Location = new Point(103, 71);
			this.topTextBox.MaxLength = 32767;
			this.topTextBox.Modified = false;
			this.topTextBox.Multiline = false;
			this.topTextBox.Name = "topTextBox";
			this.topTextBox.PasswordChar = '\0';
			this.topTextBox.ReadOnly = false;
			this.topTextBox.ScrollBars = ScrollBars.None;
			this.topTextBox.SelectedText = "";
			this.topTextBox.SelectionLength = 0;
			this.topTextBox.SelectionStart = 0;
			this.topTextBox.ShowBorder = true;
			this.topTextBox.Size = new System.Drawing.Size(129, 22);
			this.topTextBox.TabIndex = 7;
			this.topTextBox.TextAlign = HorizontalAlignment.Left;
			this.topTextBox.UseDefaultTheme = true;
			this.topTextBox.UseSystemPasswordChar = false;
			this.topTextBox.UseSystemTheme = true;
			this.topTextBox.WaterMarkText = "";
			this.topTextBox.WordWrap = true;
			// 
			// topLabel
			// 
			this.topLabel.AutoSize = true;
			this.topLabel.Location = new Point(15, 74);
			this.topLabel.Name = "topLabel";
			this.topLabel.Size = new System.Drawing.Size(40, 15);
			this.topLabel.TabIndex = 6;
			this.topLabel.Text = "##Top";
			// 
			// rightTextBox
			// 
			this.rightTextBox.AcceptsReturn = false;
			this.rightTextBox.AcceptsTab = false;
			this.rightTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.rightTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.rightTextBox.AutoHeight = true;
			this.rightTextBox.BackColor = SystemColors.Window;
			this.rightTextBox.BorderColor = SystemColors.WindowFrame;
			this.rightTextBox.CharacterCasing = CharacterCasing.Normal;
			this.rightTextBox.Location = new Point(103, 45);
			this.rightTextBox.MaxLength = 32767;
			this.rightTextBox.Modified = false;
			this.rightTextBox.Multiline = false;
			this.rightTextBox.Name = "rightTextBox";
			this.rightTextBox.PasswordChar = '\0';
			this.rightTextBox.ReadOnly = false;
			this.rightTextBox.ScrollBars = ScrollBars.None;
			this.rightTextBox.SelectedText = "";
			this.rightTextBox.SelectionLength = 0;
			this.rightTextBox.SelectionStart = 0;
			this.rightTextBox.ShowBorder = true;
			this.rightTextBox.Size = new System.Drawing.Size(129, 22);
			this.rightTextBox.TabIndex = 4;
			this.rightTextBox.TextAlign = HorizontalAlignment.Left;
			this.rightTextBox.UseDefaultTheme = true;
			this.rightTextBox.UseSystemPasswordChar = false;
			this.rightTextBox.UseSystemTheme = true;
			this.rightTextBox.WaterMarkText = "";
			this.rightTextBox.WordWrap = true;
			// 
			// rightLabel
			// 
			this.rightLabel.AutoSize = true;
			this.rightLabel.Location = new Point(15, 48);
			this.rightLabel.Name = "rightLabel";
			this.rightLabel.Size = new System.Drawing.Size(49, 15);
			this.rightLabel.TabIndex = 3;
			this.rightLabel.Text = "##Right";
			// 
			// leftTextBox
			// 
			this.leftTextBox.AcceptsReturn = false;
			this.leftTextBox.AcceptsTab = false;
			this.leftTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.leftTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.leftTextBox.AutoHeight = true;
			this.leftTextBox.BackColor = SystemColors.Window;
			this.leftTextBox.BorderColor = SystemColors.WindowFrame;
			this.leftTextBox.CharacterCasing = CharacterCasing.Normal;
			this.leftTextBox.Location = new Point(103, 19);
			this.leftTextBox.MaxLength = 32767;
			this.leftTextBox.Modified = false;
			this.leftTextBox.Multiline = false;
			this.leftTextBox.Name = "leftTextBox";
			this.leftTextBox.PasswordChar = '\0';
			this.leftTextBox.ReadOnly = false;
			this.leftTextBox.ScrollBars = ScrollBars.None;
			this.leftTextBox.SelectedText = "";
			this.leftTextBox.SelectionLength = 0;
			this.leftTextBox.SelectionStart = 0;
			this.leftTextBox.ShowBorder = true;
			this.leftTextBox.Size = new System.Drawing.Size(129, 22);
			this.leftTextBox.TabIndex = 1;
			this.leftTextBox.TextAlign = HorizontalAlignment.Left;
			this.leftTextBox.UseDefaultTheme = true;
			this.leftTextBox.UseSystemPasswordChar = false;
			this.leftTextBox.UseSystemTheme = true;
			this.leftTextBox.WaterMarkText = "";
			this.leftTextBox.WordWrap = true;
			// 
			// leftLabel
			// 
			this.leftLabel.AutoSize = true;
			this.leftLabel.Location = new Point(15, 22);
			this.leftLabel.Name = "leftLabel";
			this.leftLabel.Size = new System.Drawing.Size(41, 15);
			this.leftLabel.TabIndex = 0;
			this.leftLabel.Text = "##Left";
			// 
			// headersFootersGroupBox
			// 
			this.headersFootersGroupBox.Controls.Add(this.unitLabel7);
			this.headersFootersGroupBox.Controls.Add(this.unitLabel6);
			this.headersFootersGroupBox.Controls.Add(this.footerHeightTextBox);
			this.headersFootersGroupBox.Controls.Add(this.footerHeightLabel);
			this.headersFootersGroupBox.Controls.Add(this.headerHeightTextBox);
			this.headersFootersGroupBox.Controls.Add(this.headerHeightLabel);
			this.headersFootersGroupBox.Location = new Point(12, 296);
			this.headersFootersGroupBox.Name = "headersFootersGroupBox";
			this.headersFootersGroupBox.Size = new System.Drawing.Size(348, 74);
			this.headersFootersGroupBox.TabIndex = 2;
			this.headersFootersGroupBox.TabStop = false;
			this.headersFootersGroupBox.Text = "##HeaderAndFooter";
			// 
			// unitLabel7
			// 
			this.unitLabel7.AutoSize = true;
			this.unitLabel7.Location = new Point(238, 48);
			this.unitLabel7.Name = "unitLabel7";
			this.unitLabel7.Size = new System.Drawing.Size(12, 15);
			this.unitLabel7.TabIndex = 5;
			this.unitLabel7.Text = "-";
			// 
			// unitLabel6
			// 
			this.unitLabel6.AutoSize = true;
			this.unitLabel6.Location = new Point(238, 26);
			this.unitLabel6.Name = "unitLabel6";
			this.unitLabel6.Size = new System.Drawing.Size(12, 15);
			this.unitLabel6.TabIndex = 2;
			this.unitLabel6.Text = "-";
			// 
			// footerHeightTextBox
			// 
			this.footerHeightTextBox.AcceptsReturn = false;
			this.footerHeightTextBox.AcceptsTab = false;
			this.footerHeightTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.footerHeightTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.footerHeightTextBox.AutoHeight = true;
			this.footerHeightTextBox.BackColor = SystemColors.Window;
			this.footerHeightTextBox.BorderColor = SystemColors.WindowFrame;
			this.footerHeightTextBox.CharacterCasing = CharacterCasing.Normal;
			this.footerHeightTextBox.Location = new Point(103, 45);
			this.footerHeightTextBox.MaxLength = 32767;
			this.footerHeightTextBox.Modified = false;
			this.footerHeightTextBox.Multiline = false;
			this.footerHeightTextBox.Name = "footerHeightTextBox";
			this.footerHeightTextBox.PasswordChar = '\0';
			this.footerHeightTextBox.ReadOnly = false;
			this.footerHeightTextBox.ScrollBars = ScrollBars.None;
			this.footerHeightTextBox.SelectedText = "";
			this.footerHeightTextBox.SelectionLength = 0;
			this.footerHeightTextBox.SelectionStart = 0;
			this.footerHeightTextBox.ShowBorder = true;
			this.footerHeightTextBox.Size = new System.Drawing.Size(129, 22);
			this.footerHeightTextBox.TabIndex = 4;
			this.footerHeightTextBox.TextAlign = HorizontalAlignment.Left;
			this.footerHeightTextBox.UseDefaultTheme = true;
			this.footerHeightTextBox.UseSystemPasswordChar = false;
			this.footerHeightTextBox.UseSystemTheme = true;
			this.footerHeightTextBox.WaterMarkText = "";
			this.footerHeightTextBox.WordWrap = true;
			// 
			// footerHeightLabel
			// 
			this.footerHeightLabel.AutoSize = true;
			this.footerHeightLabel.Location = new Point(15, 48);
			this.footerHeightLabel.Name = "footerHeightLabel";
			this.footerHeightLabel.Size = new System.Drawing.Size(91, 15);
			this.footerHeightLabel.TabIndex = 3;
			this.footerHeightLabel.Text = "##FooterHeight";
			// 
			// headerHeightTextBox
			// 
			this.headerHeightTextBox.AcceptsReturn = false;
			this.headerHeightTextBox.AcceptsTab = false;
			this.headerHeightTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.headerHeightTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.headerHeightTextBox.AutoHeight = true;
			this.headerHeightTextBox.BackColor = SystemColors.Window;
			this.headerHeightTextBox.BorderColor = SystemColors.WindowFrame;
			this.headerHeightTextBox.CharacterCasing = CharacterCasing.Normal;
			this.headerHeightTextBox.Location = new Point(103, 19);
			this.headerHeightTextBox.MaxLength = 32767;
			this.headerHeightTextBox.Modified = false;
			this.headerHeightTextBox.Multiline = false;
			this.headerHeightTextBox.Name = "headerHeightTextBox";
			this.headerHeightTextBox.PasswordChar = '\0';
			this.headerHeightTextBox.ReadOnly = false;
			this.headerHeightTextBox.ScrollBars = ScrollBars.None;
			this.headerHeightTextBox.SelectedText = "";
			this.headerHeightTextBox.SelectionLength = 0;
			this.headerHeightTextBox.SelectionStart = 0;
			this.headerHeightTextBox.ShowBorder = true;
			this.headerHeightTextBox.Size = new System.Drawing.Size(129, 22);
			this.headerHeightTextBox.TabIndex = 1;
			this.headerHeightTextBox.TextAlign = HorizontalAlignment.Left;
			this.headerHeightTextBox.UseDefaultTheme = true;
			this.headerHeightTextBox.UseSystemPasswordChar = false;
			this.headerHeightTextBox.UseSystemTheme = true;
			this.headerHeightTextBox.WaterMarkText = "";
			this.headerHeightTextBox.WordWrap = true;
			// 
			// headerHeightLabel
			// 
			this.headerHeightLabel.AutoSize = true;
			this.headerHeightLabel.Location = new Point(15, 22);
			this.headerHeightLabel.Name = "headerHeightLabel";
			this.headerHeightLabel.Size = new System.Drawing.Size(95, 15);
			this.headerHeightLabel.TabIndex = 0;
			this.headerHeightLabel.Text = "##HeaderHeight";
			// 
			// portraitRadioButton
			// 
			this.portraitRadioButton.AutoSize = true;
			this.portraitRadioButton.Location = new Point(103, 52);
			this.portraitRadioButton.Name = "portraitRadioButton";
			this.portraitRadioButton.Size = new System.Drawing.Size(78, 19);
			this.portraitRadioButton.TabIndex = 2;
			this.portraitRadioButton.TabStop = true;
			this.portraitRadioButton.Text = "##Portrait";
			this.portraitRadioButton.UseVisualStyleBackColor = true;
			this.portraitRadioButton.CheckedChanged += new EventHandler(this.PortraitRadioButton_CheckedChanged);
			// 
			// landscapeRadioButton
			// 
			this.landscapeRadioButton.AutoSize = true;
			this.landscapeRadioButton.Location = new Point(219, 52);
			this.landscapeRadioButton.Name = "landscapeRadioButton";
			this.landscapeRadioButton.Size = new System.Drawing.Size(95, 19);
			this.landscapeRadioButton.TabIndex = 3;
			this.landscapeRadioButton.TabStop = true;
			this.landscapeRadioButton.Text = "##Landscape";
			this.landscapeRadioButton.UseVisualStyleBackColor = true;
			this.landscapeRadioButton.CheckedChanged += new EventHandler(this.LandscapeRadioButton_CheckedChanged);
			// 
			// PageForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(372, 432);
			this.Controls.Add(this.headersFootersGroupBox);
			this.Controls.Add(this.marginsGroupBox);
			this.Controls.Add(this.sizeGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "PageForm";
			this.sizeGroupBox.ResumeLayout(false);
			this.sizeGroupBox.PerformLayout();
			this.marginsGroupBox.ResumeLayout(false);
			this.marginsGroupBox.PerformLayout();
			this.headersFootersGroupBox.ResumeLayout(false);
			this.headersFootersGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
