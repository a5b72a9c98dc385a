/*
 * Document ruler grips: three kinds of indent, a tab, or None.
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
