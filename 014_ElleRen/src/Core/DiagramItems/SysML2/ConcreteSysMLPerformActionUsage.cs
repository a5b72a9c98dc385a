/*
 * Diagram node for a SysML perform action usage, drawn and laid out as an action node. Its only
 * own member is a fixed type name.
 */
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLPerformActionUsage : ConcreteSysMLAction<SysMLPerformActionUsage>
{
    #region Properties

    /// <summary>
    /// Replaces the inherited type name with this fixed identifier.
    /// </summary>
    public override string TypeName => "sysml2-perform-action-entity";

    #endregion

    #region Constructors

    public ConcreteSysMLPerformActionUsage()
    {
    }
    public ConcreteSysMLPerformActionUsage(SysMLPerformActionUsage item) : base(item)
    {
    }

    public ConcreteSysMLPerformActionUsage(SysMLPerformActionUsage item, RectangleF bounds) : base(item, bounds)
    {
    }

    #endregion

    #region Converting

    /// <summary>
    /// Loading and saving only pass through to the base, so nothing specific to perform actions is
    /// stored.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement? elem)
    {
        base.LoadItemDetails(reader, elem);
    }
    public override void SaveDetails(SimXmlWriter xw)
    {
        base.SaveDetails(xw);
    }

    #endregion
}
