/*
 * Diagram node for a SysML part definition that adds no behavior of its own: construction, loading
 * and saving all pass straight through to the definition-node base class, so the saved form is
 * whatever that base writes.
 */
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLPartDefinition : ConcreteSysMLDefinitionNode<SysMLPartDefinition>
{
    #region Constructors

    public ConcreteSysMLPartDefinition()
    {
    }

    public ConcreteSysMLPartDefinition(SysMLPartDefinition item) : base(item)
    {
    }

    public ConcreteSysMLPartDefinition(SysMLPartDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }

    #endregion

    #region Drawing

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
