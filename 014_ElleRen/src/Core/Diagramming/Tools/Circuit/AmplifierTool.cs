/*
 * Creates amplifier entities for the canvas. CreateNewEntity pairs an Amplifier model with its
 * ConcreteAmplifier diagram element, and the getters name those same two types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class AmplifierTool : EntityTool<ConcreteAmplifier>
    {
        public AmplifierTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteAmplifier> CreateNewEntity()
        {
            // Uses the project's default name for Amplifier. The element is built from an empty
            // rectangle, then given its default size before it is returned inside a
            // CreationResult.
            ConcreteAmplifier camplifier = new Amplifier(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Amplifier), null)).CreateTypedDiagramElement(RectangleF.Empty);
            camplifier.SetDefaultSize();
            return new CreationResult<ConcreteAmplifier>(camplifier);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteAmplifier);
        }

        public override Type GetElementType()
        {
            return typeof (Amplifier);
        }
    }
}
