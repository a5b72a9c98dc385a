/*
 * Canvas tool for BPMN data outputs: a new data output gets the project's default name, and its
 * typed diagram element is sized to its default and returned.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class DataOutputTool : EntityTool<ConcreteBpmnDataOutput>
    {
        public DataOutputTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnDataOutput CreateNewEntity()
        {
            ConcreteBpmnDataOutput result = (ConcreteBpmnDataOutput)
                new BpmnDataOutput(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataOutput))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        /// <summary>
        /// GetConcreteElementType and GetElementType must stay paired with the types that
        /// CreateNewEntity creates and casts to.
        /// </summary>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDataOutput);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnDataOutput);
        }
    }
}
