/*
 * Stores a length in inches and converts it to other units, using 2.54 cm and 1440 twips per inch.
 */
using System;

namespace DocumentLibrary.Document.Values
{
    public class InValue : UnitValue
    {
        public InValue(double value)
        {
            Value = value;
        }

        public override double GetCentimeters()
        {
            return Value * 2.54;
        }

        public override double GetMilimeters()
        {
            return Value * 25.4;
        }

        public override double GetInches()
        {
            return Value;
        }

        public override double GetTwips()
        {
            // Rounds to whole twips, so 0.3 in gives 432. Math.Round's default sends exact halves
            // to the even neighbour.
            return Math.Round(Value * 1440);
        }
    }
}
