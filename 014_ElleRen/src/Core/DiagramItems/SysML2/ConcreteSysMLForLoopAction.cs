/*
 * Concrete diagram item for a for-loop action usage that takes its drawing and persistence from
 * the generic loop-action base.
 */
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLForLoopAction : ConcreteSysMLLoopAction<SysMLForLoopActionUsage>
{
    public ConcreteSysMLForLoopAction()
    {
    }

    public ConcreteSysMLForLoopAction(SysMLForLoopActionUsage item)
        : base(item)
    {
    }

    public ConcreteSysMLForLoopAction(SysMLForLoopActionUsage item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    /// <summary>
    /// Load and save only forward to the base, so this class stores no fields of its own.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        base.LoadItemDetails(reader, elem);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
        base.SaveDetails(xw);
    }
}
