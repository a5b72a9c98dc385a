/*
 * Creates SysML metadata definitions on the canvas. Each one is named with the project's default
 * name for that model type. The model builds its own typed diagram element, which is sized to its
 * default before being returned as the only created item.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class MetadataDefinitionTool : Base.EntityTool<ConcreteSysMLMetadataDefinition>
{
    #region MetadataDefinitionTool Constructors...
    public MetadataDefinitionTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters )
        : base( canvas, definition, parameters )
    { }
    #endregion

    #region EntityTool Property Overrides...
    public override Base.CreationResult<ConcreteSysMLMetadataDefinition> CreateNewEntity()
    {
        var model = new SysMLMetadataDefinition(
            Canvas.Project,
            Canvas.Project.GetDefaultName( typeof( SysMLMetadataDefinition ) ) );

        var concreteDefinition = model.CreateTypedDiagramElement();
        // Gives the new element its default size before it is placed.
        concreteDefinition.SetDefaultSize();
        return new Base.CreationResult<ConcreteSysMLMetadataDefinition>( concreteDefinition );
    }
    #endregion

    #region Type Methods...
    public override Type GetConcreteElementType()
    {
        return typeof( ConcreteSysMLMetadataDefinition );
    }
    public override Type GetElementType()
    {
        return typeof( SysMLMetadataDefinition );
    }
    #endregion
}
