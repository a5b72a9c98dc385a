/*
 * Four page margins stored as UnitValue objects, built either from existing values or from plain
 * numbers in one unit, with Horizontal and Vertical giving the side totals in twips.
 */
using ElleRen.Core.Documenting.Document.Values;

namespace ElleRen.Core.Documenting.Document
{
	public class Margin
	{
		private UnitValue left;
		private UnitValue right;
		private UnitValue top;
		private UnitValue bottom;

		public UnitValue Left
		{
			get { return left; }
		}
		public UnitValue Right
		{
			get { return right; }
		}
		public UnitValue Top
		{
			get { return top; }
		}
		public UnitValue Bottom
		{
			get { return bottom; }
		}
		/// <summary>
		/// Each side is rounded to twips before adding, so a 1 cm left (567) and a 1 inch right
		/// (1440) give 2007.
		/// </summary>
		public UnitValue Horizontal
		{
			get { return new TwipsValue(left.GetTwips() + right.GetTwips()); }
		}
		public UnitValue Vertical
		{
			get { return new TwipsValue(top.GetTwips() + bottom.GetTwips()); }
		}

		public Margin(UnitValue left, UnitValue right, UnitValue top, UnitValue bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
		/// <summary>
		/// All four sides take the same unit; a type outside these four cases leaves every side
		/// null.
		/// </summary>
		public Margin(double left, double right, double top, double bottom, UnitType type)
		{
			switch (type)
			{
				case UnitType.Twips:
					this.left = new TwipsValue(left);
					this.right = new TwipsValue(right);
					this.top = new TwipsValue(top);
					this.bottom = new TwipsValue(bottom);
					break;
				case UnitType.Cm:
					this.left = new CmValue(left);
					this.right = new CmValue(right);
					this.top = new CmValue(top);
					this.bottom = new CmValue(bottom);
					break;
				case UnitType.Mm:
					this.left = new MmValue(left);
					this.right = new MmValue(right);
					this.top = new MmValue(top);
					this.bottom = new MmValue(bottom);
					break;
				case UnitType.Inch:
					this.left = new InValue(left);
					this.right = new InValue(right);
					this.top = new InValue(top);
					this.bottom = new InValue(bottom);
					break;
			}
		}

		/// <summary>
		/// Zero on all sides; one shared instance, used by PageSettings as its starting margin.
		/// </summary>
		public static readonly Margin Default = new Margin(new TwipsValue(0), new TwipsValue(0), new TwipsValue(0), new TwipsValue(0));
	}
}
