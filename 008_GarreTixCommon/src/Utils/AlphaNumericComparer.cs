using System;

namespace GarreTix.Common.Utils
{
    /// <summary>
    /// Natural order of strings: runs of digits compare by their value (item2 before item10), the
    /// rest by ordinal character order, ignoring case.
    /// </summary>
    public static class AlphaNumericComparer
    {
        public static int CompareAlphaNumStrings(string value1, string value2)
        {
            int i = 0, j = 0;
            while (i < value1.Length && j < value2.Length)
            {
                if (char.IsDigit(value1[i]) && char.IsDigit(value2[j]))
                {
                    int start1 = i, start2 = j;
                    while (i < value1.Length && char.IsDigit(value1[i])) i++;
                    while (j < value2.Length && char.IsDigit(value2[j])) j++;
                    string digits1 = value1.Substring(start1, i - start1).TrimStart('0');
                    string digits2 = value2.Substring(start2, j - start2).TrimStart('0');
                    int result = digits1.Length != digits2.Length
                        ? digits1.Length.CompareTo(digits2.Length)
                        : string.CompareOrdinal(digits1, digits2);
                    if (result != 0) return result;
                }
                else
                {
                    int result = char.ToUpperInvariant(value1[i]).CompareTo(char.ToUpperInvariant(value2[j]));
                    if (result != 0) return result;
                    i++;
                    j++;
                }
            }
            return (value1.Length - i).CompareTo(value2.Length - j);
        }
    }
}
