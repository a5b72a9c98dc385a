/*
 * Three access directions; NonDirectional is zero and so the default.
 */
namespace ElleRen.Core.DiagramItems.Archimate.Relationships;

public enum AccessDirection
{
    NonDirectional,
    Directional,
    BiDirectional,
}
