/*
 * A length already counted in twips. The other units are derived by dividing by the twips per
 * unit, and only GetTwips rounds.
 */
using System;

namespace DocumentLibrary.Document.Values
{
    public class TwipsValue : UnitValue
    {
        public TwipsValue(double value)
        {
            Value = value;
        }

        public override double GetCentimeters()
        {
            return Value / 566.929134;
        }
        public override double GetMilimeters()
        {
            return Value / 56.6929134;
        }
        public override double GetInches()
        {
            return Value / 1440;
        }
        public override double GetTwips()
        {
            // Math.Round rounds halves to even, so a stored 2.5 gives 2 and 3.5 gives 4.
            return Math.Round(Value);
        }
    }
}
