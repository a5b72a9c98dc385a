/*
 * Provides the canvas tool that creates an interface definition. It constructs a
 * SysMLInterfaceDefinition named with the project's default name for that type, turns it into a
 * typed diagram element at default size, and returns that element as the only item of the creation
 * result. The two type methods report the model type and its diagram counterpart.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class InterfaceDefinitionTool : EntityTool<ConcreteSysMLInterfaceDefinition>
    {
        public InterfaceDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLInterfaceDefinition> CreateNewEntity()
        {
            ConcreteSysMLInterfaceDefinition element = new SysMLInterfaceDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLInterfaceDefinition))).CreateTypedDiagramElement();
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLInterfaceDefinition>(element);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLInterfaceDefinition);
        }

        public override System.Type GetElementType()
        {
            return typeof(SysMLInterfaceDefinition);
        }
    }
}
