/*
 * A length in millimetres. Conversions use 10 mm per cm and 25.4 mm per inch, and the twip count
 * is rounded to a whole number.
 */
using System;

namespace DocumentLibrary.Document.Values
{
    public class MmValue : UnitValue
    {
        public MmValue(double value)
        {
            Value = value;
        }

        public override double GetCentimeters()
        {
            return Value / 10;
        }
        public override double GetMilimeters()
        {
            return Value;
        }
        public override double GetInches()
        {
            return Value / 25.4;
        }
        public override double GetTwips()
        {
            // 56.6929134 is 1440 / 25.4. So 10 mm gives 566.93, which rounds to 567 twips.
            return Math.Round(Value * 56.6929134);
        }
    }
}
