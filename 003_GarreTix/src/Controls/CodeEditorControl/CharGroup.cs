/*
 * Character classes: unknown, whitespace, letter-or-digit, and everything else.
 */
namespace GarreTix.Controls.CodeEditorControl;

public enum CharGroup
{
    Unknown,
    Whitespace,
    LetterOrDigit,
    Other
}
