/*
 * Creates push-to-make switch elements for circuit diagrams. CreateNewEntity builds the model
 * element under a project default name, creates its diagram element from an empty rectangle, and
 * sizes it.
 */
using System;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class PushToMakeSwitchTool : EntityTool<ConcretePushToMakeSwitch>
    {
        /// <summary>
        /// Unlike the ArchiMate tools, this constructor adds no default stereotype.
        /// </summary>
        public PushToMakeSwitchTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcretePushToMakeSwitch> CreateNewEntity()
        {
            var newElement = new PushToMakeSwitch(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(PushToMakeSwitch), null));

            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // No AddStereotypeTo call follows, so the result carries no stereotypes from this
            // tool.
            concrete.SetDefaultSize();
            return new CreationResult<ConcretePushToMakeSwitch>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcretePushToMakeSwitch);
        }

        public override Type GetElementType()
        {
            return typeof(PushToMakeSwitch);
        }
    }
}
