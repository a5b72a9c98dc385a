/*
 * Palette tool that places JSD action shapes on the canvas. The action type is fixed when the tool
 * is built and stamped on every action it creates. The new element starts at an empty rectangle
 * and is given its default size before it is returned.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;
using Action = ElleRen.Core.DiagramItems.Jsd.Action;

namespace ElleRen.Core.Diagramming.Tools.Jsd
{
    public class ActionTool : EntityTool<ConcreteAction>
    {
        /// <summary>
        /// Action type copied onto each new action; set only in the constructor.
        /// </summary>
        ActionType type;
        public ActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters, ActionType type)
            : base(canvas, definition, parameters)
        {
            this.type = type;
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteAction);
        }

        public override Type GetElementType()
        {
            return typeof(Action);
        }

        /// <summary>
        /// Builds the model Action under the project's default name for that type, then gets its
        /// typed diagram element. SetDefaultSize has to run because the element starts from
        /// RectangleF.Empty. The result is wrapped in a CreationResult.
        /// </summary>
        public override CreationResult<ConcreteAction> CreateNewEntity()
        {
            var element = (new Action(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(Action))) { ActionType = type }).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteAction>(element);
        }
    }
}
