/*
 * Canvas tool for BPMN transactions: built from a canvas, a tool definition and parameters, it
 * creates a transaction with the project's default name and returns its default-sized diagram
 * element wrapped in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
    public class TransactionTool : EntityTool<ConcreteBpmnTransaction>
    {
        public TransactionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) { }

        public override CreationResult<ConcreteBpmnTransaction> CreateNewEntity()
        {
            // The cast throws InvalidCastException if the diagram element is not a
            // ConcreteBpmnTransaction; the getters below must name the same two types.
            ConcreteBpmnTransaction result = (ConcreteBpmnTransaction)
                new BpmnTransaction(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnTransaction))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return new CreationResult<ConcreteBpmnTransaction>(result);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnTransaction);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnTransaction);
        }
    }
}
