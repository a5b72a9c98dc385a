/*
 * Provides the canvas tool that creates an interface usage. A SysMLInterfaceUsage gets the
 * project's default name for its type, its typed diagram element receives the default size, and
 * that element alone forms the creation result.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class InterfaceTool : EntityTool<ConcreteSysMLInterface>
    {
        public InterfaceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLInterface> CreateNewEntity()
        {
            ConcreteSysMLInterface element = new SysMLInterfaceUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLInterfaceUsage))).CreateTypedDiagramElement();
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLInterface>(element);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLInterface);
        }

        /// <summary>
        /// The model type is SysMLInterfaceUsage, while the diagram type reported above is
        /// ConcreteSysMLInterface.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof(SysMLInterfaceUsage);
        }
    }
}
