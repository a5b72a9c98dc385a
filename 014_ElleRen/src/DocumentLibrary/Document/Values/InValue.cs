/*
 * A length in inches. Centimetres and millimetres are derived with 2.54 and 25.4, and twips with
 * 1440 per inch.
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
            // 0.5 in gives 720 twips. Math.Round rounds halves to even, so a value giving 0.5 twip
            // becomes 0.
            return Math.Round(Value * 1440);
        }
    }
}
