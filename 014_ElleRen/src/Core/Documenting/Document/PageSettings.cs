/*
 * Page size, orientation, margin and header and footer heights, each length held as a UnitValue.
 * The margin starts as the shared Margin.Default object, so it is the zero margin until a new one
 * is assigned.
 */
using ElleRen.Core.Documenting.Document.Values;

namespace ElleRen.Core.Documenting.Document
{
	public class PageSettings
	{
		private UnitValue width;
		private UnitValue height;
		private PageOrientation orientation;
		private Margin margin = Margin.Default;
		private UnitValue headerHeight;
		private UnitValue footerHeight;

		public UnitValue Width
		{
			get { return width; }
			set { width = value; }
		}
		public UnitValue Height
		{
			get { return height; }
			set { height = value; }
		}
		public PageOrientation Orientation
		{
			get { return orientation; }
			set { orientation = value; }
		}
		public Margin Margin
		{
			get { return margin; }
			set { margin = value; }
		}
		public UnitValue HeaderHeight
		{
			get { return headerHeight; }
			set { headerHeight = value; }
		}
		public UnitValue FooterHeight
		{
			get { return footerHeight; }
			set { footerHeight = value; }
		}

		/// <summary>
		/// With this constructor the header and footer heights stay null and orientation keeps its
		/// default value.
		/// </summary>
		public PageSettings(UnitValue width, UnitValue height)
		{
			this.width = width;
			this.height = height;
		}
		/// <summary>
		/// All four lengths use the given unit; for example (21, 29.7, 1, 1, Cm) makes CmValue
		/// objects whose GetTwips gives 11906 and 16838 for width and height. A unit outside these
		/// cases leaves all four null.
		/// </summary>
		public PageSettings(double width, double height, double headerHeight, double footerHeight, UnitType type)
		{
			switch (type)
			{
				case UnitType.Twips:
					this.width = new Values.TwipsValue(width);
					this.height = new Values.TwipsValue(height);
					this.headerHeight = new Values.TwipsValue(headerHeight);
					this.footerHeight = new Values.TwipsValue(footerHeight);
					break;
				case UnitType.Cm:
					this.width = new Values.CmValue(width);
					this.height = new Values.CmValue(height);
					this.headerHeight = new Values.CmValue(headerHeight);
					this.footerHeight = new Values.CmValue(footerHeight);
					break;
				case UnitType.Mm:
					this.width = new Values.MmValue(width);
					this.height = new Values.MmValue(height);
					this.headerHeight = new Values.MmValue(headerHeight);
					this.footerHeight = new Values.MmValue(footerHeight);
					break;
				case UnitType.Inch:
					this.width = new Values.InValue(width);
					this.height = new Values.InValue(height);
					this.headerHeight = new Values.InValue(headerHeight);
					this.footerHeight = new Values.InValue(footerHeight);
					break;
			}
		}
	}
}
