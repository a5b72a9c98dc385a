/*
 * Places Schottky diodes: CreateNewEntity makes the diode's model element in the canvas's project,
 * turns it into a concrete diagram element and sizes it to its default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a Schottky diode.
    /// </summary>
    public class SchottkyDiodeTool : EntityTool<ConcreteSchottkyDiode>
    {
        public SchottkyDiodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSchottkyDiode> CreateNewEntity()
        {
            // Bounds are empty at creation; SetDefaultSize on the next line gives the element its
            // width and height.
            ConcreteSchottkyDiode element = new SchottkyDiode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SchottkyDiode), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSchottkyDiode>(element);
        }

        /// <summary>
        /// Matches the concrete element type returned by CreateNewEntity.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSchottkyDiode);
        }

        public override Type GetElementType()
        {
            return typeof(SchottkyDiode);
        }
    }
}
