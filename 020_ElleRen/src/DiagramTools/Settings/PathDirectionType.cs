/*
 * Two values choosing the default or reversed path direction.
 */
namespace ElleRen.DiagramTools.Settings
{
    public enum PathDirectionType
    {
        DefaultDirection, ReversedDirection
    }
}
