/*
 * Places thermistors: each new entity is a thermistor model element in the canvas's project,
 * turned into its concrete element and sized to its default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a thermistor.
    /// </summary>
    public class ThermistorTool : EntityTool<ConcreteThermistor>
    {
        public ThermistorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteThermistor> CreateNewEntity()
        {
            // Created from RectangleF.Empty, the element has no size until the default size is
            // applied on the next line.
            ConcreteThermistor element = new Thermistor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Thermistor), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteThermistor>(element);
        }

        /// <summary>
        /// Must match the concrete type that CreateNewEntity returns.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteThermistor);
        }

        public override Type GetElementType()
        {
            return typeof(Thermistor);
        }
    }
}
