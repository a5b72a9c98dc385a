/*
 * Collects an angle and a mode, and on OK turns them into one RotateCommand over the given
 * elements. The check box chooses between adding the angle to the current rotation and setting it
 * outright.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.Base;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen
{
	/// <summary>
	/// Asks for an angle and rotates the given elements by it, or to it; Result holds the rotation
	/// command after OK.
	/// </summary>
	public class RotationForm : DialogForm
	{
		private readonly List<IConcreteDiagramElement> elements;
		private NumericUpDown angleNumericUpDown;
		private CheckBox addAngleCheckBox;

		public override string LocalizedFormName => "RotationForm";

		/// <summary>
		/// The rotation of the elements; null until OK is clicked.
		/// </summary>
		public Command Result { get; private set; }

		public RotationForm(List<IConcreteDiagramElement> elements)
		{
			// A null list becomes empty, so OK then leaves Result null.
			this.elements = elements ?? new List<IConcreteDiagramElement>();
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// The angle, from -360 to 360 in steps of 0.1, is cast from decimal to float.
			Result = elements.Count == 0 ? null : new RotateCommand(elements, (float)angleNumericUpDown.Value, addAngleCheckBox.Checked);
		}

		private void InitializeComponent()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
			layout.Controls.Add(new Label { Name = "angleLabel", Text = "##Angle", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(angleNumericUpDown = new NumericUpDown { Name = "angleNumericUpDown", DecimalPlaces = 1, Minimum = -360, Maximum = 360 }, 1, 0);
			layout.Controls.Add(addAngleCheckBox = new CheckBox { Name = "addAngleCheckBox", Text = "##AddToCurrentRotation", Checked = true, AutoSize = true }, 1, 1);
			Controls.Add(layout);
			var okButton = new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK };
			okButton.Click += OkButton_Click;
			AddDialogButtons(okButton, new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel });
			ClientSize = new Size(320, 120);
			Name = "RotationForm";
			Text = "##Rotation";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
