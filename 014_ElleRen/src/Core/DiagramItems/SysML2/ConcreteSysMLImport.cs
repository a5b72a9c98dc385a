namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of an import of an element into a namespace, labelled «import».
/// </summary>
public class ConcreteSysMLImport : ConcreteSysMLLine<SysMLImport>
{
    public ConcreteSysMLImport()
    {
    }

    public ConcreteSysMLImport(SysMLImport item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«import»";
    }
}
