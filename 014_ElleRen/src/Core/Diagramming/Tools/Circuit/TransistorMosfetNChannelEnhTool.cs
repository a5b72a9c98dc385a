/*
 * Places N-channel enhancement MOSFETs: each new entity is a model element in the canvas's project
 * with its default name, made into its concrete element and sized to its default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places an N-channel enhancement MOSFET.
    /// </summary>
    public class TransistorMosfetNChannelEnhTool : EntityTool<ConcreteTransistorMosfetNChannelEnh>
    {
        public TransistorMosfetNChannelEnhTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteTransistorMosfetNChannelEnh> CreateNewEntity()
        {
            // Bounds start empty; the default size comes from the call that follows, so it must
            // run before the element is returned.
            ConcreteTransistorMosfetNChannelEnh element = new TransistorMosfetNChannelEnh(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TransistorMosfetNChannelEnh), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteTransistorMosfetNChannelEnh>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTransistorMosfetNChannelEnh);
        }

        /// <summary>
        /// Reports the model type built in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(TransistorMosfetNChannelEnh);
        }
    }
}
