/*
 * A length held in twips, at 1440 twips to the inch.
 */
using System;

namespace DocumentLibrary.Document.Values
{
    public class TwipsValue : UnitValue
    {
        public TwipsValue(double value)
        {
            this.Value = value;
        }

        public override double GetCentimeters()
        {
            // Divides by the twips per centimetre, which is ten times the per-millimetre factor;
            // e.g. 566.93 twips is 1 cm.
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
            // Rounded to a whole twip because RtfWriter writes this value as the integer parameter
            // of control words; e.g. 720.4 gives 720.
            return Math.Round(this.Value);
        }
    }
}
