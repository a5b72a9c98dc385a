/*
 * A length held in centimeters and converted on request: ×10 for millimeters, ÷2.54 for inches,
 * and for twips, points (72 per inch) times 20 rounded to a whole number, so 2.54 cm gives 1440.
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
            return Math.Round(Value * (72 / 2.54) * 20);
        }
    }
}
