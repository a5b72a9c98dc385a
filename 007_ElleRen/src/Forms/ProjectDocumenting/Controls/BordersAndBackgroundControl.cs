/*
 * Wraps a BordersPreviewControl with a color box and a width box for the border, and a color box
 * for the background. Changes to the border color and width are forwarded to the preview's active
 * color and width, while Borders reads and writes the preview directly. WasChanged joins this
 * control's own flag, which only user changes of the background color set, with the preview's
 * flag. The setters raise suppressEvents while they assign, so assigning BackgroundColor is not
 * counted as an edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Forms.ProjectDocumenting.Dialogs;

namespace ElleRen.Forms.ProjectDocumenting.Controls
{
	/// <summary>
	/// Edits a paragraph's borders and background: the border sides are toggled in a preview, the
	/// color and width chosen here apply to the sides toggled on next. WasChanged tells whether the
	/// user edited anything since the values were assigned.
	/// </summary>
	public class BordersAndBackgroundControl : UserControl, ILocalizable
	{
		private GroupBox bordersGroupBox;
		private GroupBox backgroundGroupBox;
		private BordersPreviewControl bordersPreviewControl;
		private Label borderColorLabel;
		private ColorComboBox borderColorComboBox;
		private Label borderWidthLabel;
		private ThemedNumericUpDown borderWidthNumericUpDown;
		private Label backgroundColorLabel;
		private ColorComboBox backgroundColorComboBox;
		private bool wasChanged;
		/// <summary>
		/// True only inside a property setter; BackgroundColorComboBox_ColorChanged checks it.
		/// </summary>
		private bool suppressEvents;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BordersDefinition Borders
		{
			get { return bordersPreviewControl.Borders; }
			set { bordersPreviewControl.Borders = value; }
		}

		public Color BackgroundColor
		{
			get { return backgroundColorComboBox.SelectedColor; }
			set
			{
				suppressEvents = true;
				backgroundColorComboBox.SelectedColor = value;
				suppressEvents = false;
			}
		}

		public Color BorderColor
		{
			get { return borderColorComboBox.SelectedColor; }
			set
			{
				suppressEvents = true;
				borderColorComboBox.SelectedColor = value;
				bordersPreviewControl.ActiveBorderColor = value;
				suppressEvents = false;
			}
		}

		public decimal BorderWidth
		{
			get { return borderWidthNumericUpDown.Value; }
			set
			{
				suppressEvents = true;
				borderWidthNumericUpDown.Value = value;
				bordersPreviewControl.ActiveBorderWidth = (float)value;
				suppressEvents = false;
			}
		}

		public bool WasChanged
		{
			// Setting this assigns only this control's flag; the preview's flag stays as the
			// preview holds it, so it can still report true.
			get { return wasChanged || bordersPreviewControl.WasChanged; }
			set { wasChanged = value; }
		}

		public BordersAndBackgroundControl()
		{
			InitializeComponent();
			ApplyLocalization();
		}

		private void BorderColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
		{
			// Border color and width changes only set the preview's active values and do not mark
			// the control changed.
			bordersPreviewControl.ActiveBorderColor = borderColorComboBox.SelectedColor;
		}

		private void BorderWidthNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			bordersPreviewControl.ActiveBorderWidth = (float)borderWidthNumericUpDown.Value;
		}

		private void BackgroundColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
		{
			if (!suppressEvents)
				wasChanged = true;
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "BordersAndBackgroundControl"; }
		}

		/// <summary>
		/// Starts with a black border 1 wide and a white background; layout is suspended until
		/// every control has been added.
		/// </summary>
		private void InitializeComponent()
		{
			bordersGroupBox = new GroupBox();
			backgroundGroupBox = new GroupBox();
			bordersPreviewControl = new BordersPreviewControl();
			borderColorLabel = new Label();
			borderColorComboBox = new ColorComboBox();
			borderWidthLabel = new Label();
			borderWidthNumericUpDown = new ThemedNumericUpDown();
			backgroundColorLabel = new Label();
			backgroundColorComboBox = new ColorComboBox();
			((ISupportInitialize)borderWidthNumericUpDown).BeginInit();
			bordersGroupBox.SuspendLayout();
			backgroundGroupBox.SuspendLayout();
			SuspendLayout();

			bordersPreviewControl.Location = new Point(6, 19);
			bordersPreviewControl.Name = "bordersPreviewControl";
			bordersPreviewControl.Size = new Size(150, 150);
			borderColorLabel.AutoSize = true;
			borderColorLabel.Location = new Point(170, 22);
			borderColorLabel.Name = "borderColorLabel";
			borderColorLabel.Text = "##Color";
			borderColorComboBox.Location = new Point(260, 19);
			borderColorComboBox.Name = "borderColorComboBox";
			borderColorComboBox.SelectedColor = Color.Black;
			borderColorComboBox.Size = new Size(126, 23);
			borderColorComboBox.ColorChanged += BorderColorComboBox_ColorChanged;
			borderWidthLabel.AutoSize = true;
			borderWidthLabel.Location = new Point(170, 51);
			borderWidthLabel.Name = "borderWidthLabel";
			borderWidthLabel.Text = "##BorderWidth";
			borderWidthNumericUpDown.Location = new Point(260, 48);
			borderWidthNumericUpDown.Name = "borderWidthNumericUpDown";
			borderWidthNumericUpDown.Size = new Size(60, 23);
			borderWidthNumericUpDown.Value = 1;
			borderWidthNumericUpDown.ValueChanged += BorderWidthNumericUpDown_ValueChanged;
			bordersGroupBox.Controls.Add(bordersPreviewControl);
			bordersGroupBox.Controls.Add(borderColorLabel);
			bordersGroupBox.Controls.Add(borderColorComboBox);
			bordersGroupBox.Controls.Add(borderWidthLabel);
			bordersGroupBox.Controls.Add(borderWidthNumericUpDown);
			bordersGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			bordersGroupBox.Location = new Point(0, 0);
			bordersGroupBox.Name = "bordersGroupBox";
			bordersGroupBox.Size = new Size(403, 180);
			bordersGroupBox.Text = "##Borders";

			backgroundColorLabel.AutoSize = true;
			backgroundColorLabel.Location = new Point(6, 25);
			backgroundColorLabel.Name = "backgroundColorLabel";
			backgroundColorLabel.Text = "##BackgroundColor";
			backgroundColorComboBox.Location = new Point(170, 22);
			backgroundColorComboBox.Name = "backgroundColorComboBox";
			backgroundColorComboBox.SelectedColor = Color.White;
			backgroundColorComboBox.Size = new Size(126, 23);
			backgroundColorComboBox.ColorChanged += BackgroundColorComboBox_ColorChanged;
			backgroundGroupBox.Controls.Add(backgroundColorLabel);
			backgroundGroupBox.Controls.Add(backgroundColorComboBox);
			backgroundGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			backgroundGroupBox.Location = new Point(0, 186);
			backgroundGroupBox.Name = "backgroundGroupBox";
			backgroundGroupBox.Size = new Size(403, 60);
			backgroundGroupBox.Text = "##Background";

			Controls.Add(bordersGroupBox);
			Controls.Add(backgroundGroupBox);
			Name = "BordersAndBackgroundControl";
			Size = new Size(403, 269);
			((ISupportInitialize)borderWidthNumericUpDown).EndInit();
			bordersGroupBox.ResumeLayout(false);
			bordersGroupBox.PerformLayout();
			backgroundGroupBox.ResumeLayout(false);
			backgroundGroupBox.PerformLayout();
			ResumeLayout(false);
		}
	}
}
