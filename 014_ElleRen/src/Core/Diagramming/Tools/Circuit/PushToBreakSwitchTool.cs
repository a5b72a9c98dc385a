/*
 * Supplies push-to-break switches to the entity-tool base. CreateNewEntity builds the model
 * element in the canvas project and its concrete element, and the two type methods report those
 * same types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a push-to-break switch.
    /// </summary>
    public class PushToBreakSwitchTool : EntityTool<ConcretePushToBreakSwitch>
    {
        public PushToBreakSwitchTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcretePushToBreakSwitch> CreateNewEntity()
        {
            ConcretePushToBreakSwitch element = new PushToBreakSwitch(Canvas.Project, Canvas.Project.GetDefaultName(typeof(PushToBreakSwitch), null)).CreateTypedDiagramElement(RectangleF.Empty);
            // Needed because the element was created from an empty rectangle and has no width or
            // height yet.
            element.SetDefaultSize();
            return new CreationResult<ConcretePushToBreakSwitch>(element);
        }

        /// <summary>
        /// Kept in step with the element CreateNewEntity builds.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcretePushToBreakSwitch);
        }

        public override Type GetElementType()
        {
            return typeof(PushToBreakSwitch);
        }
    }
}
