/*
 * Creates P-channel depletion MOSFETs for the canvas by building the model element under the
 * project's default name, converting it to a concrete diagram element and giving that its default
 * size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a P-channel depletion MOSFET.
    /// </summary>
    public class TransistorMosfetPChannelDepTool : EntityTool<ConcreteTransistorMosfetPChannelDep>
    {
        public TransistorMosfetPChannelDepTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteTransistorMosfetPChannelDep> CreateNewEntity()
        {
            // Created with empty bounds, so the element has no width or height until the next
            // line.
            ConcreteTransistorMosfetPChannelDep element = new TransistorMosfetPChannelDep(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TransistorMosfetPChannelDep), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteTransistorMosfetPChannelDep>(element);
        }

        /// <summary>
        /// Both type methods must name the types CreateNewEntity builds.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTransistorMosfetPChannelDep);
        }

        public override Type GetElementType()
        {
            return typeof(TransistorMosfetPChannelDep);
        }
    }
}
