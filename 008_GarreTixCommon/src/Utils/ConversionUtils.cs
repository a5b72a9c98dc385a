using System.Text;

namespace GarreTix.Common.Utils
{
    /// <summary>
    /// Number forms for list numbering: roman numerals and letters (1 = A, 26 = Z, 27 = AA).
    /// </summary>
    public static class ConversionUtils
    {
        private static readonly int[] RomanValues = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        private static readonly string[] RomanDigits = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

        /// <summary>
        /// Upper-case roman numerals; numbers below 1 give their decimal form.
        /// </summary>
        public static string ToRoman(int number)
        {
            if (number < 1) return number.ToString();
            var result = new StringBuilder();
            for (int i = 0; i < RomanValues.Length; i++)
            {
                for (; number >= RomanValues[i]; number -= RomanValues[i]) result.Append(RomanDigits[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// Upper-case letters in the spreadsheet column scheme; numbers below 1 give their decimal form.
        /// </summary>
        public static string ToLetters(int number)
        {
            if (number < 1) return number.ToString();
            var result = new StringBuilder();
            for (; number > 0; number = (number - 1) / 26) result.Insert(0, (char)('A' + (number - 1) % 26));
            return result.ToString();
        }
    }
}
