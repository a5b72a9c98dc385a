/*
 * Base for lengths stored as one double in a unit fixed by the subclass, each subclass converting
 * itself to centimeters, millimeters, inches and twips.
 */
namespace ElleRen.Core.Documenting.Document
{
	public abstract class UnitValue
	{
		private double value;
		static int defaultDpi = 96;

		public double Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public static int DefaultDpi
		{
			get { return defaultDpi; }
		}

		protected UnitValue()
		{

		}

		public abstract double GetCentimeters();
		public abstract double GetMilimeters();
		public abstract double GetInches();
		public abstract double GetTwips();
		/// <summary>
		/// Multiplies inches by DefaultDpi, so 1 inch gives 96.
		/// </summary>
		public virtual double GetPoints()
		{
			return GetInches() * defaultDpi;
		}
	}
}
