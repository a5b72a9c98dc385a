using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
    /// <summary>
    /// Base of the tools that place one BPMN element; each tool builds its element in
    /// CreateBpmnElement.
    /// </summary>
    public abstract class BpmnTool<T> : EntityTool<T> where T : IConcreteDiagramElement
    {
        protected BpmnTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        protected abstract CreationResult<T> CreateBpmnElement();

        public override CreationResult<T> CreateNewEntity()
        {
            return CreateBpmnElement();
        }
    }
}
