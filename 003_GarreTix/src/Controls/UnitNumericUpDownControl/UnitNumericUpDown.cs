/*
 * Shows a numeric up-down value followed by a space and a unit suffix, and parses that suffix back
 * off when the user edits the text. For example, with DecimalPlaces 2 and unit "kg", the value 3.5
 * shows as "3.50 kg".
 */
using System.ComponentModel;

namespace GarreTix.Controls.UnitNumericUpDownControl
{
    public class UnitNumericUpDown : NumericUpDown
    {
        private string unit = "";
        /// <summary>
        /// Set while validating so the Value, ParseEditText and UpdateEditText calls inside
        /// ValidateEditText cannot re-enter it.
        /// </summary>
        private bool validating;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Unit { get => unit; set { unit = value; UpdateEditText(); } }

        protected override void UpdateEditText()
        {
            Text = Value.ToString("0." + new string('0', DecimalPlaces)) + " " + unit;
        }

        protected override void ValidateEditText()
        {
            if (!validating)
            {
                validating = true;
                // For "3.50 kg", Remove(7 - 2 - 1, 3) strips " kg" and leaves "3.50" to parse.
                // Text without the exact suffix falls through to the base parser.
                if (Text.EndsWith(" " + unit) && decimal.TryParse(Text.Remove(Text.Length - unit.Length - 1, unit.Length + 1), out decimal d))
                {
                    // Out-of-range input is clamped to Minimum or Maximum rather than rejected.
                    if (d > Maximum)
                        Value = Maximum;
                    else
                        if (d < Minimum)
                        Value = Minimum;
                    else
                        Value = d;
                    ParseEditText();
                    UpdateEditText();
                }
                else
                {
                    base.ValidateEditText();
                }
                validating = false;
            }
        }
    }
}
