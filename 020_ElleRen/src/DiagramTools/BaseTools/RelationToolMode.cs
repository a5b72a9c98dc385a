/*
 * Names the three modes the relation tool can work in. No behavior is defined here.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.DiagramTools.BaseTools.RelationTool.Automatic;

namespace ElleRen.DiagramTools.BaseTools
{
    public enum RelationToolMode
    {
        Automatic,
        ElementToElement,
        PathDefining
    }
}
