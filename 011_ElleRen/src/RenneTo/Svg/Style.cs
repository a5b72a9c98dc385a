/*
 * Declares an empty public class Style with no declared members.
 */
namespace RenneTo.Svg
{
    public class Style
    {
    }
}
