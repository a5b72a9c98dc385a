/*
 * Places capacitors. A Capacitor model is built in the canvas's project, and its ConcreteCapacitor
 * diagram element is returned. The type getters identify the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class CapacitorTool : EntityTool<ConcreteCapacitor>
    {
        public CapacitorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteCapacitor> CreateNewEntity()
        {
            // The name comes from the project's default for Capacitor. The element starts from
            // RectangleF.Empty, and SetDefaultSize runs before it is wrapped.
            ConcreteCapacitor ccapacitor = new Capacitor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Capacitor), null)).CreateTypedDiagramElement(RectangleF.Empty);
            ccapacitor.SetDefaultSize();
            return new CreationResult<ConcreteCapacitor>(ccapacitor);
        }

        /// <summary>
        /// Returns the same diagram type that CreateNewEntity produces.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteCapacitor);
        }

        public override Type GetElementType()
        {
            return typeof (Capacitor);
        }
    }
}
