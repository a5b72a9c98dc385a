using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen
{
	/// <summary>
	/// Asks for an angle to rotate the given diagram elements by, or to set them all to; after OK,
	/// Result is the rotation command.
	/// </summary>
	public class RotationForm : DialogForm
	{
		private readonly NumericUpDown angleUpDown = new NumericUpDown { Minimum = -360, Maximum = 360, DecimalPlaces = 1 };
		private readonly RadioButton addAngleRadioButton = new RadioButton { Name = "RotateBy", Text = "Rotate by", Checked = true, AutoSize = true };
		private readonly RadioButton setAngleRadioButton = new RadioButton { Name = "SetAngle", Text = "Set angle to", AutoSize = true };

		public override string LocalizedFormName => "RotationForm";

		public Command Result { get; private set; }

		public RotationForm(List<IConcreteDiagramElement> elements)
		{
			Text = "Rotation";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new Size(260, 124);

			addAngleRadioButton.SetBounds(8, 8, 120, 22);
			setAngleRadioButton.SetBounds(8, 34, 120, 22);
			var angleLabel = new Label { Name = "Angle", Text = "Angle (°):", AutoSize = true };
			angleLabel.SetBounds(8, 65, 80, 20);
			angleUpDown.SetBounds(100, 62, 152, 22);
			// One element starts from setting its own angle; several from rotating by nothing.
			if (elements.Count == 1)
			{
				setAngleRadioButton.Checked = true;
				angleUpDown.Value = System.Math.Max(-360, System.Math.Min(360, (decimal)elements[0].RotationAngle));
			}
			var okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
			var cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			okButton.SetBounds(96, 92, 75, 26);
			cancelButton.SetBounds(177, 92, 75, 26);
			okButton.Click += (s, e) => Result = new RotateCommand(elements, (float)angleUpDown.Value, addAngleRadioButton.Checked);
			Controls.AddRange(new Control[] { addAngleRadioButton, setAngleRadioButton, angleLabel, angleUpDown, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}
	}
}
