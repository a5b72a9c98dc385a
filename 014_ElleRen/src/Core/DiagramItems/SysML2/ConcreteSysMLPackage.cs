/*
 * Concrete SysML package node that binds the generic package base to SysMLPackage and adds only
 * constructors.
 */
using System.Drawing;
namespace ElleRen.Core.DiagramItems.SysML2;
public class ConcreteSysMLPackage : ConcreteSysMLPackage<SysMLPackage>
{
    #region Constructors
    public ConcreteSysMLPackage() : base()
    {
    }
    public ConcreteSysMLPackage(SysMLPackage item) : base(item)
    {
    }
    public ConcreteSysMLPackage(SysMLPackage item, RectangleF bounds) : base(item, bounds)
    {
    }
    #endregion
}
