using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a flow connection that carries items from its source to its target.
/// </summary>
public class ConcreteSysMLFlowConnection : ConcreteRelation<SysMLFlowConnection>
{
    public ConcreteSysMLFlowConnection()
    {
    }

    public ConcreteSysMLFlowConnection(SysMLFlowConnection item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
