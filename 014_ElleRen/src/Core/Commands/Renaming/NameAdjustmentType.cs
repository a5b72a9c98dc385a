/*
 * Case and spacing transformations for renaming, numbered 0 to 11.
 */
namespace ElleRen.Core.Commands.Renaming
{
    public enum NameAdjustmentType
    {
        LowerCase = 0,
        UpperCase = 1,
        CapitalizeFirst = 2,
        InvertCase = 3,
        RemoveWhitespaces = 4,
        CamelCase = 5,
        PascalCase = 6,
        SpacedWords = 7,
        AddUnderscores = 8,
        AddHyphens = 9,
        SplitWordsByUpperCase = 10,
        LowercaseFirst = 11,
        /// <summary>
        /// RemoveSpaces is an alias that shares the value 4 with RemoveWhitespaces.
        /// </summary>
        RemoveSpaces = RemoveWhitespaces
    }
}
