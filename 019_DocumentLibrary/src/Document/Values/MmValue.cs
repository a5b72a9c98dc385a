/*
 * A length held in millimetres, converted to the other units by fixed factors.
 */
using System;

namespace DocumentLibrary.Document.Values
{
    public class MmValue : UnitValue
    {
        public MmValue(double value)
        {
            this.Value = value;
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

        /// <summary>
        /// 1440 twips per inch divided by 25.4 mm per inch gives about 56.69 twips per mm, and the
        /// result is rounded to a whole twip; e.g. 210 mm gives 11906.
        /// </summary>
        public override double GetTwips()
        {
            return Math.Round(Value * 56.6929134);
        }
    }
}
