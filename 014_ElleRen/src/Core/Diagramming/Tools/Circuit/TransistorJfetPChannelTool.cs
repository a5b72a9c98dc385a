/*
 * Places P-channel JFETs: CreateNewEntity builds the model element in the canvas's project under
 * its default name, derives the concrete diagram element and sizes it by default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a P-channel JFET.
    /// </summary>
    public class TransistorJfetPChannelTool : EntityTool<ConcreteTransistorJfetPChannel>
    {
        public TransistorJfetPChannelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteTransistorJfetPChannel> CreateNewEntity()
        {
            // Bounds are empty at creation, so the next line must give the element its default
            // width and height.
            ConcreteTransistorJfetPChannel element = new TransistorJfetPChannel(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TransistorJfetPChannel), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteTransistorJfetPChannel>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTransistorJfetPChannel);
        }

        /// <summary>
        /// The model type, matching the one constructed in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(TransistorJfetPChannel);
        }
    }
}
