/*
 * Length in inches, the unit the other factors come from: 2.54 cm, 25.4 mm or 1440 twips each.
 */
using System;

namespace ElleRen.Core.Documenting.Document.Values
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
		/// <summary>
		/// Rounded to whole twips, so 0.5 inch gives 720.
		/// </summary>
		public override double GetTwips()
		{
			return Math.Round(Value * 1440);
		}
	}
}
