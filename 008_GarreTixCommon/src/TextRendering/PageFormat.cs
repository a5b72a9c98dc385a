using System;
using System.Collections.Generic;

using GarreTix.Common.Geometry;

namespace GarreTix.Common.TextRendering
{
	#region PageFormat

	/// <summary>
	/// Defines a single page format.
	/// </summary>
	public class PageFormat
	{
		#region Page Formats

		/// <summary>
		/// A5 page format.
		/// </summary>
		public static PageFormat A5 = new PageFormat("A5", 14.8f, 21.0f, LengthUnit.Centimeter);
		/// <summary>
		/// A4 page format.
		/// </summary>
		public static PageFormat A4 = new PageFormat("A4", 21.0f, 29.7f, LengthUnit.Centimeter);
		/// <summary>
		/// A3 page format.
		/// </summary>
		public static PageFormat A3 = new PageFormat("A3", 29.7f, 42.0f, LengthUnit.Centimeter);
		/// <summary>
		/// A2 page format.
		/// </summary>
		public static PageFormat A2 = new PageFormat("A2", 42.0f, 59.4f, LengthUnit.Centimeter);
		/// <summary>
		/// A1 page format.
		/// </summary>
		public static PageFormat A1 = new PageFormat("A1", 59.4f, 84.1f, LengthUnit.Centimeter);
		/// <summary>
		/// A0 page format.
		/// </summary>
		public static PageFormat A0 = new PageFormat("A0", 84.1f, 118.9f, LengthUnit.Centimeter);
		/// <summary>
		/// Letter page format.
		/// </summary>
		public static PageFormat Letter = new PageFormat("Letter", 8.5f, 11.0f, LengthUnit.Inch);
		/// <summary>
		/// Legal page format.
		/// </summary>
		public static PageFormat Legal = new PageFormat("Legal", 8.5f, 14.0f, LengthUnit.Inch);
		/// <summary>
		/// Junior Legal page format.
		/// </summary>
		public static PageFormat JuniorLegal = new PageFormat("Junior Legal", 5.0f, 8.0f, LengthUnit.Inch);
		/// <summary>
		/// Ledger page format.
		/// </summary>
		public static PageFormat Ledger = new PageFormat("Ledger", 17.0f, 11.0f, LengthUnit.Inch);
		/// <summary>
		/// Tabloid page format.
		/// </summary>
		public static PageFormat Tabloid = new PageFormat("Tabloid", 11.0f, 17.0f, LengthUnit.Inch);

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Name of format.</param>
		/// <param name="width">Width of page in specified unit.</param>
		/// <param name="height">Height of page in specified unit.</param>
		/// <param name="unit">Unit in which the page measurements are specified.</param>
		public PageFormat(string name, float width, float height, LengthUnit unit)
		{
			this.Name = name;
			this.Width = width;
			this.Height = height;
			this.Unit = unit;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Creates a list of all supported page formats.
		/// </summary>
		/// <returns></returns>
		public static List<PageFormat> GetAllFormats()
		{
			// The list is rebuilt on each call, so callers may change it without touching the
			// shared formats; the formats themselves are the same static instances.
			return new List<PageFormat>() { A5, A4, A3, A2, A1, A0 , 
											Letter, Legal, JuniorLegal, Ledger, Tabloid };
		}

		/// <summary>
		/// Overriden.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// A format with a zero side prints only its name, for example "A4" instead of "A4 (21
			// x 29.7 Centimeter)".
			if (Width == 0 || Height == 0)
				return Name?? "";
			return String.Format("{0} ({1} x {2} {3})", Name, Width, Height, Unit);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Name of this page format.
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// Width of page in units in this page format.
		/// </summary>
		public float Width { get; private set; }
		/// <summary>
		/// Height of page in units in this page format.
		/// </summary>
		public float Height { get; private set; }
		/// <summary>
		/// Unit in which the page sizes are specified.
		/// </summary>
		public LengthUnit Unit { get; private set; }

		#endregion
	}

	#endregion
}
