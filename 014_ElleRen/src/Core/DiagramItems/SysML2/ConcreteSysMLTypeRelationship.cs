/*
 * Provides a generic base for SysML type relationships, limited to model elements that are
 * abstract relations, and a non-generic class for plain SysMLTypeRelationship items. The plain
 * class returns empty relation text, and its DrawElement is empty, so such a relation is not
 * visible on the diagram.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

public abstract class ConcreteSysMLTypeRelationship<T> : ConcreteRelation<T> where T : Projecting.ModelElement, IAbstractRelation
{
    protected ConcreteSysMLTypeRelationship()
    {
    }

    protected ConcreteSysMLTypeRelationship(T item) : base(item)
    {
    }
}

public class ConcreteSysMLTypeRelationship:ConcreteSysMLTypeRelationship<SysMLTypeRelationship>
{
    protected ConcreteSysMLTypeRelationship()
    {
        
    }

    public ConcreteSysMLTypeRelationship(SysMLTypeRelationship item)
        :base(item)
    {

    }

    public override string GetRelationText()
    {
        return "";
    }
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
    }
}
