/*
 * Creates SysML perform action usages on the canvas. The model takes the project's default name
 * for its type. Its concrete element is built by passing the model straight to the
 * ConcreteSysMLPerformActionUsage constructor. That element is then sized to its default and
 * returned as the only created item.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class PerformActionTool : Base.EntityTool<ConcreteSysMLPerformActionUsage>
{
    #region PerformActionTool Constructors...
    public PerformActionTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters )
        : base( canvas, definition, parameters )
    { }
    #endregion

    #region EntityTool Property Overrides...
    public override Base.CreationResult<ConcreteSysMLPerformActionUsage> CreateNewEntity()
    {
        var model = new SysMLPerformActionUsage(
            Canvas.Project,
            Canvas.Project.GetDefaultName( typeof( SysMLPerformActionUsage ) ) );

        // Builds the concrete element directly from the model rather than asking the model to
        // create it.
        var concreteUsage = new ConcreteSysMLPerformActionUsage( model );
        concreteUsage.SetDefaultSize();
        return new Base.CreationResult<ConcreteSysMLPerformActionUsage>( concreteUsage );
    }
    #endregion

    #region Type Methods...
    public override Type GetConcreteElementType()
    {
        return typeof( ConcreteSysMLPerformActionUsage );
    }
    public override Type GetElementType()
    {
        return typeof( SysMLPerformActionUsage );
    }
    #endregion
}
