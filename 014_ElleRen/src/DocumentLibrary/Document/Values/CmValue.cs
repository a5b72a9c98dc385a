/*
 * A length in centimetres. Conversions use 10 mm per cm and 2.54 cm per inch, and the twip count
 * is rounded to a whole number.
 */
using System;

namespace DocumentLibrary.Document.Values
{
    public class CmValue : UnitValue
    {
        public CmValue(double value)
        {
            Value = value;
        }

        public override double GetCentimeters()
        {
            return Value;
        }
        public override double GetMilimeters()
        {
            return Value * 10;
        }
        public override double GetInches()
        {
            return Value / 2.54;
        }
        public override double GetTwips()
        {
            // 566.929134 is 1440 / 2.54. So 1 cm gives 566.93, which rounds to 567 twips.
            return Math.Round(Value * 566.929134);
        }
    }
}
