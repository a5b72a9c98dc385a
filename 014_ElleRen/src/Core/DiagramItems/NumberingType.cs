/*
 * Numbering styles start at one, so no member has the value zero.
 */
namespace ElleRen.Core.DiagramItems;

public enum NumberingType
{
    Numbers = 1,
    RomanNumbersLowerCase = 2,
    RomanNumbersUpperCase = 3,
    LettersLowerCase = 4,
    LettersUpperCase = 5,
}
