/*
 * Canvas tool for flowchart Process blocks. CreateNewEntity builds a Process model element with
 * the project's default name for Process, creates its ConcreteProcess diagram element from an
 * empty rectangle and then sets the default size.
 */
using System.Drawing;

using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization.Diagrams;

namespace ElleRen.Core.Diagramming.Tools.Flowchart
{
    public class ProcessTool : EntityTool<ConcreteProcess>
    {
        public ProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteProcess> CreateNewEntity()
        {
            var block = new Process(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Process))).CreateTypedDiagramElement(RectangleF.Empty);

            // Sizing comes after creation because the element starts from RectangleF.Empty.
            block.SetDefaultSize();

            return new CreationResult<ConcreteProcess>(block);
        }

        public override System.Type GetConcreteElementType()
        {
            // Matches the ConcreteProcess returned by CreateNewEntity.
            return typeof(ConcreteProcess);
        }

        public override System.Type GetElementType()
        {
            return typeof(Process);
        }
    }
}
