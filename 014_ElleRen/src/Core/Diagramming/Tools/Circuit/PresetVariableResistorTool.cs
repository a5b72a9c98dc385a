/*
 * Creates preset variable resistors for the canvas. A model element named by the project's default
 * for its type becomes a concrete diagram element, which is then sized to its default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a preset variable resistor.
    /// </summary>
    public class PresetVariableResistorTool : EntityTool<ConcretePresetVariableResistor>
    {
        public PresetVariableResistorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcretePresetVariableResistor> CreateNewEntity()
        {
            // The concrete element is made from RectangleF.Empty, so it has no size until
            // SetDefaultSize runs; returning it before that would give a zero-sized element.
            ConcretePresetVariableResistor element = new PresetVariableResistor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(PresetVariableResistor), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcretePresetVariableResistor>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcretePresetVariableResistor);
        }

        public override Type GetElementType()
        {
            return typeof(PresetVariableResistor);
        }
    }
}
