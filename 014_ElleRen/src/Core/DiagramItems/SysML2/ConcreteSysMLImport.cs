using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of an import of an element into a namespace, labelled «import».
/// </summary>
public class ConcreteSysMLImport : ConcreteRelation<SysMLImport>
{
    public ConcreteSysMLImport()
    {
    }

    public ConcreteSysMLImport(SysMLImport item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«import»";
    }
}
