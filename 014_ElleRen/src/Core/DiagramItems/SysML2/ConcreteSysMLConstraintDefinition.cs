namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a constraint definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLConstraintDefinition : ConcreteSysMLDefinitionNode<SysMLConstraintDefinition>
{
    public ConcreteSysMLConstraintDefinition()
    {
    }

    public ConcreteSysMLConstraintDefinition(SysMLConstraintDefinition item) : base(item)
    {
    }

    public ConcreteSysMLConstraintDefinition(SysMLConstraintDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
