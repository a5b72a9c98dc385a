/*
 * Static conversions among inches, centimeters and twips, at 1440 twips and 2.54 cm per inch.
 * Centimeters and twips convert through 72 / 2.54 points per cm times 20, about 566.93 twips per
 * cm, without the rounding CmValue.GetTwips applies.
 */
namespace DocumentLibrary
{
	public static class UnitConverter
	{
		public static double InchToTwips(double value)
		{
			return value * 1440;
		}

		public static double TwipsToInch(double value)
		{
			return value / 1440;
		}

		public static double CentimeterToInch(double value)
		{
			return value / 2.54;
		}

		public static double InchToCentimeter(double value)
		{
			return value * 2.54;
		}

		public static double CentimeterToTwips(double value)
		{
			return value * (72 / 2.54 * 20);
		}

		public static double TwipsToCentimeter(double value)
		{
			return value / (72 / 2.54 * 20);
		}
	}
}
