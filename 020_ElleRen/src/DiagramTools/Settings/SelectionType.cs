/*
 * Two selection rules: Intersection or FullContainment.
 */
namespace ElleRen.DiagramTools.Settings
{
    public enum SelectionType
    {
        Intersection,
        FullContainment
    }
}
