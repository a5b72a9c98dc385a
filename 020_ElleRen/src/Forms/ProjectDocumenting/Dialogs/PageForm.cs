/*
 * Dialog that shows a page definition's size, margins and header/footer heights as text in eight
 * boxes, lets the user switch the length unit, and builds a new DefinitionPage from those boxes
 * when OK is clicked. The constructor fills the boxes and records the current unit in activeUnit
 * before the unit combo box is bound. Each unit change converts every box's text from activeUnit
 * to the new unit and relabels the seven unit labels, so the text always reads in activeUnit.
 * Result holds a newly built definition after OK; the definition passed in is never modified.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;

namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	/// <summary>
	/// Dialog for editing the page definition.
	/// </summary>
	public class PageForm : DialogForm
	{
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox sizeGroupBox;
		private System.Windows.Forms.TextBox heightTextBox;
		private System.Windows.Forms.Label heightLabel;
		private System.Windows.Forms.TextBox widthTextBox;
		private System.Windows.Forms.Label widthLabel;
		private System.Windows.Forms.GroupBox marginsGroupBox;
		private System.Windows.Forms.TextBox bottomTextBox;
		private System.Windows.Forms.Label bottomLabel;
		private System.Windows.Forms.TextBox topTextBox;
		private System.Windows.Forms.Label topLabel;
		private System.Windows.Forms.TextBox rightTextBox;
		private System.Windows.Forms.Label rightLabel;
		private System.Windows.Forms.TextBox leftTextBox;
		private System.Windows.Forms.Label leftLabel;
		private System.Windows.Forms.Label unitLabel1;
		private System.Windows.Forms.ComboBox unitComboBox;
		private System.Windows.Forms.Label unitLabel2;
		private System.Windows.Forms.Label unitLabel5;
		private System.Windows.Forms.Label unitLabel4;
		private System.Windows.Forms.Label unitLabel3;
		/// <summary>
		/// Only OK and the Result setter assign this, so after a cancelled dialog it stays unset.
		/// </summary>
		private DefinitionPage result;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox headersFootersGroupBox;
		private System.Windows.Forms.Label unitLabel7;
		private System.Windows.Forms.Label unitLabel6;
		private System.Windows.Forms.TextBox footerHeightTextBox;
		private System.Windows.Forms.Label footerHeightLabel;
		private System.Windows.Forms.TextBox headerHeightTextBox;
		private System.Windows.Forms.Label headerHeightLabel;
	
		/// <summary>
		/// The unit the text boxes currently read in; it is compared by reference with the combo
		/// box selection.
		/// </summary>
		private LengthUnit activeUnit;

		public DefinitionPage Result
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}

		/// <summary>
		/// BindDefinition must run before the units are bound because it sets activeUnit. Any
		/// SelectedIndexChanged raised while the combo box is filled then compares against the
		/// definition's own unit and converts nothing.
		/// </summary>
		public PageForm(DefinitionPage definition)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// bind the definition
			BindDefinition(definition);
			
			// bind the unit combo box
			UnitDialogHelper.BindUnits(unitComboBox, definition.Unit, GetLabels());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			okButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			sizeGroupBox = new System.Windows.Forms.GroupBox();
			heightTextBox = new System.Windows.Forms.TextBox();
			heightLabel = new System.Windows.Forms.Label();
			widthTextBox = new System.Windows.Forms.TextBox();
			widthLabel = new System.Windows.Forms.Label();
			marginsGroupBox = new System.Windows.Forms.GroupBox();
			bottomTextBox = new System.Windows.Forms.TextBox();
			bottomLabel = new System.Windows.Forms.Label();
			topTextBox = new System.Windows.Forms.TextBox();
			topLabel = new System.Windows.Forms.Label();
			rightTextBox = new System.Windows.Forms.TextBox();
			rightLabel = new System.Windows.Forms.Label();
			leftTextBox = new System.Windows.Forms.TextBox();
			leftLabel = new System.Windows.Forms.Label();
			unitComboBox = new System.Windows.Forms.ComboBox();
			unitLabel1 = new System.Windows.Forms.Label();
			unitLabel2 = new System.Windows.Forms.Label();
			unitLabel3 = new System.Windows.Forms.Label();
			unitLabel4 = new System.Windows.Forms.Label();
			unitLabel5 = new System.Windows.Forms.Label();
			headersFootersGroupBox = new System.Windows.Forms.GroupBox();
			unitLabel7 = new System.Windows.Forms.Label();
			unitLabel6 = new System.Windows.Forms.Label();
			footerHeightTextBox = new System.Windows.Forms.TextBox();
			footerHeightLabel = new System.Windows.Forms.Label();
			headerHeightTextBox = new System.Windows.Forms.TextBox();
			headerHeightLabel = new System.Windows.Forms.Label();
			sizeGroupBox.SuspendLayout();
			marginsGroupBox.SuspendLayout();
			headersFootersGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// okButton
			// 
			okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(204, 330);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 2;
			okButton.Text = "%%Buttons.Ok";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new System.EventHandler(okButton_Click);
			// 
			// cancelButton
			// 
			cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(285, 330);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// sizeGroupBox
			// 
			sizeGroupBox.Controls.Add(unitLabel1);
			sizeGroupBox.Controls.Add(unitComboBox);
			sizeGroupBox.Controls.Add(heightTextBox);
			sizeGroupBox.Controls.Add(heightLabel);
			sizeGroupBox.Controls.Add(widthTextBox);
			sizeGroupBox.Controls.Add(widthLabel);
			sizeGroupBox.Location = new System.Drawing.Point(12, 12);
			sizeGroupBox.Name = "sizeGroupBox";
			sizeGroupBox.Size = new System.Drawing.Size(348, 81);
			sizeGroupBox.TabIndex = 0;
			sizeGroupBox.TabStop = false;
			sizeGroupBox.Text = "##Size";
			// 
			// heightTextBox
			// 
			heightTextBox.Location = new System.Drawing.Point(103, 45);
			heightTextBox.Name = "heightTextBox";
			heightTextBox.Size = new System.Drawing.Size(129, 20);
			heightTextBox.TabIndex = 1;
			// 
			// heightLabel
			// 
			heightLabel.AutoSize = true;
			heightLabel.Location = new System.Drawing.Point(15, 48);
			heightLabel.Name = "heightLabel";
			heightLabel.Size = new System.Drawing.Size(52, 13);
			heightLabel.TabIndex = 2;
			heightLabel.Text = "##Height";
			// 
			// widthTextBox
			// 
			widthTextBox.Location = new System.Drawing.Point(103, 19);
			widthTextBox.Name = "widthTextBox";
			widthTextBox.Size = new System.Drawing.Size(129, 20);
			widthTextBox.TabIndex = 0;
			// 
			// widthLabel
			// 
			widthLabel.AutoSize = true;
			widthLabel.Location = new System.Drawing.Point(15, 22);
			widthLabel.Name = "widthLabel";
			widthLabel.Size = new System.Drawing.Size(49, 13);
			widthLabel.TabIndex = 0;
			widthLabel.Text = "##Width";
			// 
			// marginsGroupBox
			// 
			marginsGroupBox.Controls.Add(unitLabel5);
			marginsGroupBox.Controls.Add(unitLabel4);
			marginsGroupBox.Controls.Add(unitLabel3);
			marginsGroupBox.Controls.Add(unitLabel2);
			marginsGroupBox.Controls.Add(bottomTextBox);
			marginsGroupBox.Controls.Add(bottomLabel);
			marginsGroupBox.Controls.Add(topTextBox);
			marginsGroupBox.Controls.Add(topLabel);
			marginsGroupBox.Controls.Add(rightTextBox);
			marginsGroupBox.Controls.Add(rightLabel);
			marginsGroupBox.Controls.Add(leftTextBox);
			marginsGroupBox.Controls.Add(leftLabel);
			marginsGroupBox.Location = new System.Drawing.Point(12, 99);
			marginsGroupBox.Name = "marginsGroupBox";
			marginsGroupBox.Size = new System.Drawing.Size(348, 128);
			marginsGroupBox.TabIndex = 1;
			marginsGroupBox.TabStop = false;
			marginsGroupBox.Text = "##Margins";
			// 
			// bottomTextBox
			// 
			bottomTextBox.Location = new System.Drawing.Point(103, 97);
			bottomTextBox.Name = "bottomTextBox";
			bottomTextBox.Size = new System.Drawing.Size(129, 20);
			bottomTextBox.TabIndex = 3;
			// 
			// bottomLabel
			// 
			bottomLabel.AutoSize = true;
			bottomLabel.Location = new System.Drawing.Point(15, 100);
			bottomLabel.Name = "bottomLabel";
			bottomLabel.Size = new System.Drawing.Size(54, 13);
			bottomLabel.TabIndex = 6;
			bottomLabel.Text = "##Bottom";
			// 
			// topTextBox
			// 
			topTextBox.Location = new System.Drawing.Point(103, 71);
			topTextBox.Name = "topTextBox";
			topTextBox.Size = new System.Drawing.Size(129, 20);
			topTextBox.TabIndex = 2;
			// 
			// topLabel
			// 
			topLabel.AutoSize = true;
			topLabel.Location = new System.Drawing.Point(15, 74);
			topLabel.Name = "topLabel";
			topLabel.Size = new System.Drawing.Size(40, 13);
			topLabel.TabIndex = 4;
			topLabel.Text = "##Top";
			// 
			// rightTextBox
			// 
			rightTextBox.Location = new System.Drawing.Point(103, 45);
			rightTextBox.Name = "rightTextBox";
			rightTextBox.Size = new System.Drawing.Size(129, 20);
			rightTextBox.TabIndex = 1;
			// 
			// rightLabel
			// 
			rightLabel.AutoSize = true;
			rightLabel.Location = new System.Drawing.Point(15, 48);
			rightLabel.Name = "rightLabel";
			rightLabel.Size = new System.Drawing.Size(46, 13);
			rightLabel.TabIndex = 2;
			rightLabel.Text = "##Right";
			// 
			// leftTextBox
			// 
			leftTextBox.Location = new System.Drawing.Point(103, 19);
			leftTextBox.Name = "leftTextBox";
			leftTextBox.Size = new System.Drawing.Size(129, 20);
			leftTextBox.TabIndex = 0;
			// 
			// leftLabel
			// 
			leftLabel.AutoSize = true;
			leftLabel.Location = new System.Drawing.Point(15, 22);
			leftLabel.Name = "leftLabel";
			leftLabel.Size = new System.Drawing.Size(39, 13);
			leftLabel.TabIndex = 0;
			leftLabel.Text = "##Left";
			// 
			// unitComboBox
			// 
			unitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			unitComboBox.FormattingEnabled = true;
			unitComboBox.Location = new System.Drawing.Point(238, 18);
			unitComboBox.Name = "unitComboBox";
			unitComboBox.Size = new System.Drawing.Size(104, 21);
			unitComboBox.TabIndex = 3;
			unitComboBox.SelectedIndexChanged += new EventHandler(unitComboBox_SelectedIndexChanged);
			// 
			// unitLabel1
			// 
			unitLabel1.AutoSize = true;
			unitLabel1.Location = new System.Drawing.Point(238, 48);
			unitLabel1.Name = "unitLabel1";
			unitLabel1.Size = new System.Drawing.Size(10, 13);
			unitLabel1.TabIndex = 4;
			unitLabel1.Text = "-";
			// 
			// unitLabel2
			// 
			unitLabel2.AutoSize = true;
			unitLabel2.Location = new System.Drawing.Point(238, 26);
			unitLabel2.Name = "unitLabel2";
			unitLabel2.Size = new System.Drawing.Size(10, 13);
			unitLabel2.TabIndex = 7;
			unitLabel2.Text = "-";
			// 
			// unitLabel3
			// 
			unitLabel3.AutoSize = true;
			unitLabel3.Location = new System.Drawing.Point(238, 48);
			unitLabel3.Name = "unitLabel3";
			unitLabel3.Size = new System.Drawing.Size(10, 13);
			unitLabel3.TabIndex = 7;
			unitLabel3.Text = "-";
			// 
			// unitLabel4
			// 
			unitLabel4.AutoSize = true;
			unitLabel4.Location = new System.Drawing.Point(238, 74);
			unitLabel4.Name = "unitLabel4";
			unitLabel4.Size = new System.Drawing.Size(10, 13);
			unitLabel4.TabIndex = 7;
			unitLabel4.Text = "-";
			// 
			// unitLabel5
			// 
			unitLabel5.AutoSize = true;
			unitLabel5.Location = new System.Drawing.Point(238, 100);
			unitLabel5.Name = "unitLabel5";
			unitLabel5.Size = new System.Drawing.Size(10, 13);
			unitLabel5.TabIndex = 7;
			unitLabel5.Text = "-";
			// 
			// headersFootersGroupBox
			// 
			headersFootersGroupBox.Controls.Add(unitLabel7);
			headersFootersGroupBox.Controls.Add(unitLabel6);
			headersFootersGroupBox.Controls.Add(footerHeightTextBox);
			headersFootersGroupBox.Controls.Add(footerHeightLabel);
			headersFootersGroupBox.Controls.Add(headerHeightTextBox);
			headersFootersGroupBox.Controls.Add(headerHeightLabel);
			headersFootersGroupBox.Location = new System.Drawing.Point(12, 233);
			headersFootersGroupBox.Name = "headersFootersGroupBox";
			headersFootersGroupBox.Size = new System.Drawing.Size(348, 79);
			headersFootersGroupBox.TabIndex = 8;
			headersFootersGroupBox.TabStop = false;
			headersFootersGroupBox.Text = "##HeaderAndFooter";
			// 
			// unitLabel7
			// 
			unitLabel7.AutoSize = true;
			unitLabel7.Location = new System.Drawing.Point(238, 48);
			unitLabel7.Name = "unitLabel7";
			unitLabel7.Size = new System.Drawing.Size(10, 13);
			unitLabel7.TabIndex = 7;
			unitLabel7.Text = "-";
			// 
			// unitLabel6
			// 
			unitLabel6.AutoSize = true;
			unitLabel6.Location = new System.Drawing.Point(238, 26);
			unitLabel6.Name = "unitLabel6";
			unitLabel6.Size = new System.Drawing.Size(10, 13);
			unitLabel6.TabIndex = 7;
			unitLabel6.Text = "-";
			// 
			// footerHeightTextBox
			// 
			footerHeightTextBox.Location = new System.Drawing.Point(103, 45);
			footerHeightTextBox.Name = "footerHeightTextBox";
			footerHeightTextBox.Size = new System.Drawing.Size(129, 20);
			footerHeightTextBox.TabIndex = 1;
			// 
			// footerHeightLabel
			// 
			footerHeightLabel.AutoSize = true;
			footerHeightLabel.Location = new System.Drawing.Point(15, 48);
			footerHeightLabel.Name = "footerHeightLabel";
			footerHeightLabel.Size = new System.Drawing.Size(82, 13);
			footerHeightLabel.TabIndex = 2;
			footerHeightLabel.Text = "##FooterHeight";
			// 
			// headerHeightTextBox
			// 
			headerHeightTextBox.Location = new System.Drawing.Point(103, 19);
			headerHeightTextBox.Name = "headerHeightTextBox";
			headerHeightTextBox.Size = new System.Drawing.Size(129, 20);
			headerHeightTextBox.TabIndex = 0;
			// 
			// headerHeightLabel
			// 
			headerHeightLabel.AutoSize = true;
			headerHeightLabel.Location = new System.Drawing.Point(15, 22);
			headerHeightLabel.Name = "headerHeightLabel";
			headerHeightLabel.Size = new System.Drawing.Size(87, 13);
			headerHeightLabel.TabIndex = 0;
			headerHeightLabel.Text = "##HeaderHeight";
			// 
			// PageForm
			// 
			AcceptButton = okButton;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(372, 365);
			Controls.Add(headersFootersGroupBox);
			Controls.Add(marginsGroupBox);
			Controls.Add(sizeGroupBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PageForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "PageForm";
			sizeGroupBox.ResumeLayout(false);
			sizeGroupBox.PerformLayout();
			marginsGroupBox.ResumeLayout(false);
			marginsGroupBox.PerformLayout();
			headersFootersGroupBox.ResumeLayout(false);
			headersFootersGroupBox.PerformLayout();
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each value is written with ToString, so the text starts out in definition.Unit. Later
		/// unit conversions and the parsing on OK both rely on that.
		/// </summary>
		private void BindDefinition(DefinitionPage definition)
		{
			// save the active unit
			activeUnit = definition.Unit;
			
			// bind the size
			widthTextBox.Text = definition.Size.Width.ToString();
			heightTextBox.Text = definition.Size.Height.ToString();

			// bind the margins
			leftTextBox.Text = definition.Margins.Left.ToString();
			rightTextBox.Text = definition.Margins.Right.ToString();
			topTextBox.Text = definition.Margins.Top.ToString();
			bottomTextBox.Text = definition.Margins.Bottom.ToString();

			// bind the header/footer height
			headerHeightTextBox.Text = definition.HeaderOffset.ToString();
			footerHeightTextBox.Text = definition.FooterOffset.ToString();
		}

		/// <summary>
		/// Runs before the dialog closes, since the button's DialogResult is OK. It builds a fresh
		/// DefinitionPage from the text as it stands in the selected unit, parsing each field with
		/// 0 passed as the default value.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// create the new definition
			result = new DefinitionPage();
			
			// save the unit
			result.Unit = (LengthUnit)unitComboBox.SelectedItem;
			
			// save the margins
			result.Margins = new Margins(
				Parsers.ParseFloat(leftTextBox.Text, 0),
				Parsers.ParseFloat(rightTextBox.Text, 0),
				Parsers.ParseFloat(topTextBox.Text, 0),
				Parsers.ParseFloat(bottomTextBox.Text, 0)
			);

			// save the size
			result.Size = new SizeF(
				Parsers.ParseFloat(widthTextBox.Text, 0),
				Parsers.ParseFloat(heightTextBox.Text, 0)
			);

			// save the header/footer height
			result.HeaderOffset = Parsers.ParseFloat(headerHeightTextBox.Text, 0);
			result.FooterOffset = Parsers.ParseFloat(footerHeightTextBox.Text, 0);
		}

		public override string LocalizedFormName
		{
			get {
				return "Page";
			}
		}

		/// <summary>
		/// SetNewUnit converts all eight boxes from the old unit to the new one. activeUnit must
		/// then move to the new unit, or a later switch would convert from the wrong starting unit.
		/// Reselecting the same instance does nothing.
		/// </summary>
		private void unitComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// get the new unit
			LengthUnit newUnit = (LengthUnit)unitComboBox.SelectedItem;

			// if they differ
			if (!Object.ReferenceEquals(activeUnit, newUnit))
			{
				// convert from the active unit to the new unit
				UnitDialogHelper.SetNewUnit(activeUnit, newUnit, GetValueTextBoxes());
				
				// set the new unit to be the active unit
				activeUnit = newUnit;
				
				// set the unit labels to the new active unit
				SetUnitLabels();
			}
		}

		private TextBox[] GetValueTextBoxes()
		{
			// Lists every editable value. A box left out here would keep its old number when the
			// unit changes and then be read in the wrong unit on OK.
			return new TextBox[]{ widthTextBox, heightTextBox, leftTextBox, rightTextBox, topTextBox, bottomTextBox, headerHeightTextBox, footerHeightTextBox };
		}

		private void SetUnitLabels()
		{
			UnitDialogHelper.SetUnitLabels(activeUnit, GetLabels());
		}

		private Label[] GetLabels()
		{
			// Lists every unit label across all three group boxes, so each one shows activeUnit.
			return new Label[] { unitLabel1, unitLabel2, unitLabel3, unitLabel4, unitLabel5, unitLabel6, unitLabel7 };
		}
	}
}
