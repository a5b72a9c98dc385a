namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the link of an n-ary dependency to one of its clients.
/// </summary>
public class ConcreteSysMLDependencyClientLink : ConcreteSysMLLine<SysMLDependencyClientLink>
{
    public ConcreteSysMLDependencyClientLink()
    {
    }

    public ConcreteSysMLDependencyClientLink(SysMLDependencyClientLink item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
