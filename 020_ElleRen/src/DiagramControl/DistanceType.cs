/*
 * Distance orientations for the diagram control: horizontal or vertical.
 */
namespace ElleRen.DiagramControl
{
    public enum DistanceType { Horizontal, Vertical};
}
