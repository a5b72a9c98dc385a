/*
 * Provides the canvas tool that creates an if-then action. A SysMLIfThenAction with the project's
 * default name gets a default-sized diagram element laid out as a one-column table, and two nested
 * action flows named "then" and "else" are created inside it. Both flows go into the creation
 * result as additional elements next to the action, and the two type methods name the model and
 * diagram types.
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
    public class IfActionTool : EntityTool<ConcreteSysMLIfThenAction>
    {
        public IfActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLIfThenAction> CreateNewEntity()
        {
            var ifThen = new SysMLIfThenAction(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLIfThenAction)));
            var element = ifThen.CreateTypedDiagramElement();
            element.SetDefaultSize();

            // One fixed column with automatic rows and zero padding is set up to hold the two
            // branch flows inside the action.
            var layout = new TableLayout(element.BaseElement)
            {
                AutoRows = true,
                AutoColumns = false,
                Columns = 1,
                Padding = new Padding(0)
            };
            element.ContainerLayout = layout;

            // The then flow is created before the else flow, and they are added to the result in
            // the same order.
            var thenFlow = AddActionFlowCommand.CreateActionFlow(Canvas.Project, "then", element);
            var elseFlow = AddActionFlowCommand.CreateActionFlow(Canvas.Project, "else", element);

            var result = new CreationResult<ConcreteSysMLIfThenAction>(element);
            result.AddAdditionalElements([thenFlow]);
            result.AddAdditionalElements([elseFlow]);
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLIfThenAction);
        }

        public override System.Type GetElementType()
        {
            return typeof(SysMLIfThenAction);
        }
    }
}
