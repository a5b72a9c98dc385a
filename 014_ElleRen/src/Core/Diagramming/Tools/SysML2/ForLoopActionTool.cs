/*
 * Provides the canvas tool that creates a for-loop action. A new SysMLForLoopActionUsage gets the
 * project's default name and a default-sized diagram element laid out as a one-column table, plus
 * a nested action flow named "loop" whose model element is owned by the action. The creation
 * result carries both the action element and the loop flow, and the two type methods report the
 * model and diagram types this tool produces.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.SysML2;
using System.Windows.Forms;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class ForLoopActionTool : EntityTool<ConcreteSysMLForLoopAction>
    {
        public ForLoopActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLForLoopAction> CreateNewEntity()
        {
            var action = new SysMLForLoopActionUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLForLoopActionUsage)));
            var element = action.CreateTypedDiagramElement();
            element.SetDefaultSize();

            // A fixed single column with automatic rows and no padding is set up for the nested
            // loop flow inside the action's box.
            var layout = new TableLayout(element.BaseElement)
            {
                AutoRows = true,
                AutoColumns = false,
                Columns = 1,
                Padding = new Padding(0)
            };
            element.ContainerLayout = layout;

            var loopFlow = AddActionFlowCommand.CreateActionFlow(Canvas.Project, "loop", element);
            // Making the for-loop action the owner of the flow's model element ties the loop body
            // to this action in the model.
            loopFlow.ModelElement.Owner = action;

            var result = new CreationResult<ConcreteSysMLForLoopAction>(element);
            // The loop flow goes into the result as an additional element, so it is returned
            // together with the action.
            result.AddAdditionalElements([loopFlow]);
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLForLoopAction);
        }

        public override System.Type GetElementType()
        {
            return typeof(SysMLForLoopActionUsage);
        }
    }
}
