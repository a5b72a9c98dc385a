/*
 * Provides the canvas tool that creates an item definition. A SysMLItemDefinition named with the
 * project's default name for that type is turned into its typed diagram element, sized to the
 * default, and returned as the sole element of the creation result. The type methods name
 * SysMLItemDefinition and ConcreteSysMLItemDefinition as the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class ItemDefinitionTool : EntityTool<ConcreteSysMLItemDefinition>
    {
        public ItemDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLItemDefinition> CreateNewEntity()
        {
            ConcreteSysMLItemDefinition element = new SysMLItemDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLItemDefinition))).CreateTypedDiagramElement();
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLItemDefinition>(element);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLItemDefinition);
        }

        public override System.Type GetElementType()
        {
            return typeof(SysMLItemDefinition);
        }
    }
}
