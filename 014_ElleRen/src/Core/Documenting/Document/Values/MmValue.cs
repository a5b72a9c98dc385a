/*
 * Length in millimeters, using a tenth of the centimeter factor, 56.6929134 twips per millimeter.
 */
using System;

namespace ElleRen.Core.Documenting.Document.Values
{
	public class MmValue : UnitValue
	{
		public MmValue(double value)
		{
			this.Value = value;
		}

		public override double GetCentimeters()
		{
			return this.Value / 10;
		}
		public override double GetMilimeters()
		{
			return this.Value;
		}
		public override double GetInches()
		{
			return this.Value / 25.4;
		}
		/// <summary>
		/// Rounded to whole twips: 10 mm gives 567 and 25.4 mm gives 1440.
		/// </summary>
		public override double GetTwips()
		{
			return Math.Round((this.Value * 56.6929134));
		}
	}
}
