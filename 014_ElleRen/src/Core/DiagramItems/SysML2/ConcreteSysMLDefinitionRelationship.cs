using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the typing of a usage by its definition.
/// </summary>
public class ConcreteSysMLDefinitionRelationship : ConcreteRelation<SysMLDefinitionRelationship>
{
    public ConcreteSysMLDefinitionRelationship()
    {
    }

    public ConcreteSysMLDefinitionRelationship(SysMLDefinitionRelationship item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
