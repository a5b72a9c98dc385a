/*
 * Length in twips, 1440 per inch; the other getters divide by the matching factor.
 */
using System;

namespace ElleRen.Core.Documenting.Document.Values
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
		/// <summary>
		/// Rounds the stored value, so 100.6 gives 101; Math.Round sends halves to the even
		/// neighbor, so 2.5 gives 2.
		/// </summary>
		public override double GetTwips()
		{
			return Math.Round(Value);
		}
	}
}
