using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a causation: the source occurrence causes the target, labelled «causation».
/// </summary>
public class ConcreteSysMLCausation : ConcreteRelation<SysMLCausation>
{
    public ConcreteSysMLCausation()
    {
    }

    public ConcreteSysMLCausation(SysMLCausation item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«causation»";
    }
}
