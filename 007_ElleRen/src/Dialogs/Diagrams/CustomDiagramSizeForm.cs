/*
 * Collects a width, a height and a length unit for a fixed diagram size and builds the DiagramSize
 * from the controls whenever Result is read. Both numbers range from 1 to 100000 with one decimal
 * place and start at 210 by 297, and the unit list starts on millimeters.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Diagrams
{
    /// <summary>
    /// Asks for a fixed diagram size: width and height in a unit of length; Result holds it after
    /// OK.
    /// </summary>
    public class CustomDiagramSizeForm : DialogForm
    {
        private readonly NumericUpDown widthUpDown = new NumericUpDown { Minimum = 1, Maximum = 100000, DecimalPlaces = 1, Value = 210 };
        private readonly NumericUpDown heightUpDown = new NumericUpDown { Minimum = 1, Maximum = 100000, DecimalPlaces = 1, Value = 297 };
        private readonly ComboBox unitComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public CustomDiagramSizeForm()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.Controls.Add(new Label { Name = "widthLabel", Text = "Width:", AutoSize = true }, 0, 0);
            table.Controls.Add(widthUpDown, 1, 0);
            table.Controls.Add(new Label { Name = "heightLabel", Text = "Height:", AutoSize = true }, 0, 1);
            table.Controls.Add(heightUpDown, 1, 1);
            table.Controls.Add(new Label { Name = "unitLabel", Text = "Unit:", AutoSize = true }, 0, 2);
            table.Controls.Add(unitComboBox, 1, 2);
            Controls.Add(table);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(280, 160);
            // The list shows each unit by its Name property.
            unitComboBox.DisplayMember = nameof(LengthUnit.Name);
            unitComboBox.Items.AddRange(LengthUnit.GetUnits().Cast<object>().ToArray());
            // If this unit is not among the listed ones, the box has no selection; Result covers
            // that case by falling back to millimeters.
            unitComboBox.SelectedItem = LengthUnit.Milimeter;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "CustomDiagramSize";

        /// <summary>
        /// Each read makes a new value from the current controls; the decimal values are narrowed
        /// to float, and the size type is always Fixed.
        /// </summary>
        public DiagramSize Result => new DiagramSize((float)widthUpDown.Value, (float)heightUpDown.Value,
            unitComboBox.SelectedItem as LengthUnit ?? LengthUnit.Milimeter, DiagramSizeType.Fixed);
    }
}
