using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 relationships drawn as lines (memberships, imports, assume and
/// require relationships, include use case).
/// </summary>
public abstract class ConcreteSysMLGeneralRelationship<T> : ConcreteRelation<T> where T : ModelElement, IAbstractRelation
{
    protected ConcreteSysMLGeneralRelationship()
    {
    }

    protected ConcreteSysMLGeneralRelationship(T item) : base(item)
    {
    }
}

/// <summary>
/// Diagram line of a plain general relationship: the line and the relationship texts.
/// </summary>
public class ConcreteSysMLGeneralRelationship : ConcreteSysMLGeneralRelationship<SysMLGeneralRelationship>
{
    public ConcreteSysMLGeneralRelationship()
    {
    }

    public ConcreteSysMLGeneralRelationship(SysMLGeneralRelationship item) : base(item)
    {
    }

    protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
    {
        DrawSelection(drawer, param);
        DrawRelationLine(drawer, param);
        DrawRelationshipTexts(drawer, param);
    }
}
