/*
 * Compares two strings with AlphaNumericComparer.CompareAlphaNumStrings, but reports them as equal
 * (0) whenever either one is null.
 */
namespace GarreTix.Common.Utils;

public class TypedAlphaNumericComparer : IComparer<string>
{
    public int Compare(string value1, string value2)
    {
        string? aValue = value1;
        if (aValue == null) return 0;

        string? bValue = value2;
        if (bValue == null) return 0;

        return AlphaNumericComparer.CompareAlphaNumStrings(aValue, bValue);
    }
}
