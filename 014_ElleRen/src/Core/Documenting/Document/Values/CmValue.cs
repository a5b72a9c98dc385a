/*
 * Length in centimeters; twips use 566.929134 per centimeter, which is 1440 per inch divided by
 * 2.54.
 */
using System;

namespace ElleRen.Core.Documenting.Document.Values
{
	public class CmValue : UnitValue
	{
		public CmValue(double value)
		{
			this.Value = value;
		}

		public override double GetCentimeters()
		{
			return this.Value;
		}
		public override double GetMilimeters()
		{
			return this.Value * 10;
		}
		public override double GetInches()
		{
			return this.Value / 2.54;
		}
		/// <summary>
		/// Rounded to whole twips: 1 cm gives 567 and 2.54 cm gives 1440.
		/// </summary>
		public override double GetTwips()
		{
			return Math.Round((this.Value * 566.929134));
		}
	}
}
