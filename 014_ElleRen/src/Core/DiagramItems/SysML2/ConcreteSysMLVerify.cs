using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the verification of a requirement by a verification case, labelled «verify».
/// </summary>
public class ConcreteSysMLVerify : ConcreteRelation<SysMLVerify>
{
    public ConcreteSysMLVerify()
    {
    }

    public ConcreteSysMLVerify(SysMLVerify item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«verify»";
    }
}
