/*
 * Custom property value kinds, numbered 1 to 9; zero is not a named member.
 */
namespace ElleRen.Core.CustomDiagramming
{
    public enum PropertyType
    {
        Text = 1,
        Reference = 2,
        Integer = 3,
        Decimal = 4,
        Date = 5,
        Boolean = 6,
        MultilineText = 7,
        FormattedText = 8,
        EnumeratedValue = 9,
    }
}
