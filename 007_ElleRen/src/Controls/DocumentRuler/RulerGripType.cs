/*
 * Ruler grip kinds, with None at zero, the default for an unset value.
 */
namespace ElleRen.Controls.DocumentRuler
{
    public enum RulerGripType
    {
        None,
        FirstIndent,
        LeftIndent,
        RightIndent,
        Tab
    }
}
