using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the exposure of an element by a view, labelled «expose».
/// </summary>
public class ConcreteSysMLExposeRelationship : ConcreteRelation<SysMLExposeRelationship>
{
    public ConcreteSysMLExposeRelationship()
    {
    }

    public ConcreteSysMLExposeRelationship(SysMLExposeRelationship item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«expose»";
    }
}
