namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an enumeration definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLEnumerationDefinition : ConcreteSysMLDefinitionNode<SysMLEnumerationDefinition>
{
    public ConcreteSysMLEnumerationDefinition()
    {
    }

    public ConcreteSysMLEnumerationDefinition(SysMLEnumerationDefinition item) : base(item)
    {
    }

    public ConcreteSysMLEnumerationDefinition(SysMLEnumerationDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
