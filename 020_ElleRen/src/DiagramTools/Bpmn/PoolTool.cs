/*
 * Canvas tool for BPMN pools: built from a canvas, a tool definition and parameters, it creates a
 * pool with the project's default name and returns its default-sized diagram element inside a
 * CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
    public class PoolTool : EntityTool<ConcreteBpmnPool>
    {
        public PoolTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) { }

        public override CreationResult<ConcreteBpmnPool> CreateNewEntity()
        {
            // The cast throws InvalidCastException if the created diagram element is not a
            // ConcreteBpmnPool.
            ConcreteBpmnPool result = (ConcreteBpmnPool)
                new BpmnPool(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnPool))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return new CreationResult<ConcreteBpmnPool>(result);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnPool);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnPool);
        }
    }
}
