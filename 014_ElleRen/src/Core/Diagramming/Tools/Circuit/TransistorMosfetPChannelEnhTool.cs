/*
 * Places P-channel enhancement MOSFETs: CreateNewEntity makes the model element in the canvas's
 * project under its default name, turns it into a concrete element and sizes it by default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a P-channel enhancement MOSFET.
    /// </summary>
    public class TransistorMosfetPChannelEnhTool : EntityTool<ConcreteTransistorMosfetPChannelEnh>
    {
        public TransistorMosfetPChannelEnhTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteTransistorMosfetPChannelEnh> CreateNewEntity()
        {
            // RectangleF.Empty leaves the new element without size; SetDefaultSize below supplies
            // it before the result is wrapped.
            ConcreteTransistorMosfetPChannelEnh element = new TransistorMosfetPChannelEnh(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TransistorMosfetPChannelEnh), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteTransistorMosfetPChannelEnh>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTransistorMosfetPChannelEnh);
        }

        /// <summary>
        /// The model type, matching the one constructed in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(TransistorMosfetPChannelEnh);
        }
    }
}
