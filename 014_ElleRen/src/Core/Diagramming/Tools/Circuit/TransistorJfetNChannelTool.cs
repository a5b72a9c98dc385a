/*
 * Creates N-channel JFETs for the canvas. The model element, named by the project's default for
 * its type, is made into its concrete diagram element, which is then given its default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places an N-channel JFET.
    /// </summary>
    public class TransistorJfetNChannelTool : EntityTool<ConcreteTransistorJfetNChannel>
    {
        public TransistorJfetNChannelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteTransistorJfetNChannel> CreateNewEntity()
        {
            // The concrete element starts with empty bounds; without the SetDefaultSize call below
            // it would stay zero-sized.
            ConcreteTransistorJfetNChannel element = new TransistorJfetNChannel(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TransistorJfetNChannel), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteTransistorJfetNChannel>(element);
        }

        /// <summary>
        /// Kept equal to the concrete type built in CreateNewEntity.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTransistorJfetNChannel);
        }

        public override Type GetElementType()
        {
            return typeof(TransistorJfetNChannel);
        }
    }
}
