/*
 * Canvas tool for BPMN messages: it creates a message with the project's default name and returns
 * its typed diagram element at default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class MessageTool : EntityTool<ConcreteBpmnMessage>
    {
        public MessageTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnMessage CreateNewEntity()
        {
            ConcreteBpmnMessage result = (ConcreteBpmnMessage)
                new BpmnMessage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnMessage))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnMessage);
        }

        /// <summary>
        /// Paired with GetConcreteElementType above; both must stay in step with the model and
        /// diagram types that CreateNewEntity creates and casts to.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof(BpmnMessage);
        }
    }
}
