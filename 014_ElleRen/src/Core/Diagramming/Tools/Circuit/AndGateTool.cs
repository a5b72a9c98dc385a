/*
 * Tool for AND gates. It builds an AndGate model and its ConcreteAndGate element on request and
 * reports both types. It also overrides pen-down handling, but that override only forwards the
 * event.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class AndGateTool : EntityTool<ConcreteAndGate>
    {
        public AndGateTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Passes the event straight to EntityTool's handling and adds nothing of its own.
        /// </summary>
        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
        }

        public override CreationResult<ConcreteAndGate> CreateNewEntity()
        {
            // The element is named through the project's default-name lookup for AndGate and
            // created with RectangleF.Empty as its bounds. SetDefaultSize then runs before the
            // result is returned.
            ConcreteAndGate candGate = new AndGate(Canvas.Project, Canvas.Project.GetDefaultName(typeof(AndGate), null)).CreateTypedDiagramElement(RectangleF.Empty);
            candGate.SetDefaultSize();
            return new CreationResult<ConcreteAndGate>(candGate);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteAndGate);
        }

        public override Type GetElementType()
        {
            return typeof (AndGate);
        }
    }
}
