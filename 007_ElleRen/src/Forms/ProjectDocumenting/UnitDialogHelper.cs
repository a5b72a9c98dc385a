using System.Windows.Forms;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Forms.ProjectDocumenting
{
    /// <summary>
    /// The length unit choice of the page, paragraph and table dialogs: fills the unit combo box,
    /// shows the unit's symbol beside the values and converts the values when the unit changes.
    /// </summary>
    public static class UnitDialogHelper
    {
        private static readonly LengthUnit[] units = { LengthUnit.Milimeter, LengthUnit.Centimeter, LengthUnit.Inch, LengthUnit.Point, LengthUnit.Pixel };

        /// <summary>
        /// Lists the units in the combo box and selects the given one; the labels show its symbol.
        /// </summary>
        public static void BindUnits(ThemedComboBox comboBox, LengthUnit selectedUnit, Label[]? labels = null)
        {
            comboBox.SetItems(units);
            comboBox.SelectedItem = selectedUnit;
            if (labels != null)
                SetUnitLabels(selectedUnit, labels);
        }

        public static void SetUnitLabels(LengthUnit unit, Label[] labels)
        {
            foreach (Label label in labels)
                label.Text = unit.Symbol;
        }

        /// <summary>
        /// Converts the numbers in the text boxes from the old unit to the new one.
        /// </summary>
        public static void SetNewUnit(LengthUnit oldUnit, LengthUnit newUnit, ThemedTextBox[] textBoxes, int dpi)
        {
            foreach (ThemedTextBox textBox in textBoxes)
                textBox.Text = oldUnit.ConvertTo(newUnit, Parsers.ParseFloat(textBox.Text, 0), dpi).ToString("0.##");
        }

        /// <summary>
        /// Converts the values of the up-downs from the old unit to the new one.
        /// </summary>
        public static void SetNewUnit(LengthUnit oldUnit, LengthUnit newUnit, ThemedNumericUpDown[] numericUpDowns, int dpi)
        {
            foreach (ThemedNumericUpDown numericUpDown in numericUpDowns)
                numericUpDown.Value = oldUnit.ConvertTo(newUnit, numericUpDown.Value, dpi);
        }
    }
}
