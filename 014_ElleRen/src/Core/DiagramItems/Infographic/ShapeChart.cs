/*
 * Declares an empty ShapeChart class holding no state, with just a parameterless constructor.
 */
using System.Drawing.Drawing2D;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Enumerations;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Infographic
{
    public class ShapeChart
    {
        public ShapeChart() { }
    }
}
