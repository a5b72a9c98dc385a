/*
 * Size interpolation modes: Discontinuous (0, the default), Linear or Curve.
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum SizeInterpolationType
    {
        Discontinuous,
        Linear,
        Curve
    }
}
