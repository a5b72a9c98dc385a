/*
 * Diagram node for a SysML library package, drawn and handled by the generic package base.
 */
using System.Drawing;
using ElleRen.Core.Diagramming.Guides;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Models.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Text;
using ElleRen.ProjectXml;
using ElleRen.Resources;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.SysML2
{
  public class ConcreteSysMLLibraryPackage : ConcreteSysMLPackage<SysMLLibraryPackage>
  {
    /// <summary>
    /// Protected, so only this class or derived ones can create a node without a model item.
    /// </summary>
    protected ConcreteSysMLLibraryPackage() : base() { }

    public ConcreteSysMLLibraryPackage(SysMLLibraryPackage item) : base(item) { }

    public ConcreteSysMLLibraryPackage(SysMLLibraryPackage item, RectangleF bounds) : base(item, bounds)
    { }
  }
}
