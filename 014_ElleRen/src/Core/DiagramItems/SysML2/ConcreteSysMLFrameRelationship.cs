using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the framing of a concern by a requirement, labelled «frame».
/// </summary>
public class ConcreteSysMLFrameRelationship : ConcreteRelation<SysMLFrameRelationship>
{
    public ConcreteSysMLFrameRelationship()
    {
    }

    public ConcreteSysMLFrameRelationship(SysMLFrameRelationship item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«frame»";
    }
}
