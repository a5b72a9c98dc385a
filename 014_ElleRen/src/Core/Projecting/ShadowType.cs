/*
 * Flat or smooth shadow. The Shadow-suffixed names are aliases with the same values.
 */
namespace ElleRen.Core.Projecting;

    public enum ShadowType
    {
        Flat = 0,
        Smooth,
        FlatShadow = Flat,
        SmoothShadow = Smooth
    }
