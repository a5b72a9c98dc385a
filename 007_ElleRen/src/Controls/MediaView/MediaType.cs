/*
 * Media content kinds; Unknown is zero, so an unset value means unknown.
 */
namespace ElleRen.Controls.MediaView
{
    public enum MediaType
    {
        Unknown,
        Text,
        Rtf,
        Xml,
        Pdf,
        Html,
        Svg,
        CodeCSharp,
        CodeVisualBasic,
        CodeCpp,
        CodeJava,
        CodeSql,
        Image
    }
}
