/*
 * Creates resistors: each call to CreateNewEntity makes a new resistor model element in the
 * canvas's project, derives its concrete diagram element and sizes it to the default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a resistor.
    /// </summary>
    public class ResistorTool : EntityTool<ConcreteResistor>
    {
        public ResistorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteResistor> CreateNewEntity()
        {
            // Bounds start as RectangleF.Empty, which is why the next line must set the default
            // size.
            ConcreteResistor element = new Resistor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Resistor), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteResistor>(element);
        }

        /// <summary>
        /// Matches the concrete type returned by CreateNewEntity.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteResistor);
        }

        public override Type GetElementType()
        {
            return typeof(Resistor);
        }
    }
}
