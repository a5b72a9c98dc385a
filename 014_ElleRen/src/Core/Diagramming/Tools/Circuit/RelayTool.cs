/*
 * Places relays: a relay model element, named by the project's default for the Relay type, is made
 * into its concrete diagram element and given its default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a relay.
    /// </summary>
    public class RelayTool : EntityTool<ConcreteRelay>
    {
        public RelayTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteRelay> CreateNewEntity()
        {
            // Bounds are empty here; the size comes only from the SetDefaultSize call that
            // follows.
            ConcreteRelay element = new Relay(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Relay), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteRelay>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteRelay);
        }

        /// <summary>
        /// The model type, matching the one constructed in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(Relay);
        }
    }
}
