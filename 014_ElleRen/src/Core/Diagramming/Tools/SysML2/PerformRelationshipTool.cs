/*
 * Draws perform relationships as directed relations. The model behind each connector is an unnamed
 * SysMLPerformActionUsage carrying the tool's stereotype, and GetElementType reports that same
 * usage type.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class PerformRelationshipTool : Base.RelationTool
{
    #region PerformRelationshipTool Constructors...
    public PerformRelationshipTool( Canvas.CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters )
        : base( canvas, definition, parameters )
    { }
    #endregion

    #region PerformRelationshipTool Property Overrides...
    public override ConcreteRelation CreateRelationship()
    {
        // The name is left empty, and the stereotype is added before the concrete relationship
        // wraps the model.
        var model = new SysMLPerformActionUsage( Canvas.Project, "" );
        AddStereotypeTo( model );
        return new ConcreteSysMLPerformRelationship( model );
    }
    public override bool IsSymmetric()
    {
        return false;
    }
    #endregion
    #region Type Methods...
    public override Type GetConcreteElementType()
    {
        return typeof( ConcreteSysMLPerformRelationship );
    }
    public override Type GetElementType()
    {
        return typeof( SysMLPerformActionUsage );
    }
    #endregion
}
