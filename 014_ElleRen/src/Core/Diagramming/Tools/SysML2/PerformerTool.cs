/*
 * Creates a performer as a referential SysML part usage stereotyped "performer". An action flow's
 * diagram element is nested inside it. The flow's concrete element and model are passed back
 * alongside the part, so the caller receives both new pieces.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class PerformerTool : Base.EntityTool<ConcreteSysMLPart>
{
    #region PerformerTool Constructors...
    public PerformerTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters )
        : base( canvas, definition, parameters )
    { }
    #endregion

    #region EntityTool Property Overrides...
    public override Base.CreationResult<ConcreteSysMLPart> CreateNewEntity()
    {
        var model = new SysMLPartUsage(
            Canvas.Project,
            Canvas.Project.GetDefaultName( typeof( SysMLPartUsage ) ) );

        model.AddStereotype( "performer" );
        // Marks the part usage as a reference before its diagram element is created.
        model.IsReference = true;
        var concreteUsage = model.CreateTypedDiagramElement();
        concreteUsage.SetDefaultSize();

        // The flow is named with the project's default name for SysMLPartUsage.
        var actionFlow = new SysMLActionFlow(
            Canvas.Project,
            Canvas.Project.GetDefaultName( typeof( SysMLPartUsage ) ) );
        IConcreteDiagramElement concreteFlow = actionFlow.CreateDiagramElement();
        concreteUsage.AddNestedElement( concreteFlow, false );

        // Lists the nested flow's concrete element and model as extra items beside the part.
        return new Base.CreationResult<ConcreteSysMLPart>(
            concreteUsage,
            ( IEnumerable<IConcreteDiagramElement> )[ concreteFlow ],
            ( IEnumerable<IModelElement> )[ actionFlow ] );
    }
    #endregion

    #region Type Methods...
    public override Type GetConcreteElementType()
    {
        return typeof( ConcreteSysMLPart );
    }
    public override Type GetElementType()
    {
        return typeof( SysMLPartUsage );
    }
    #endregion
}
