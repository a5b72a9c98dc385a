/*
 * Creates a SysML while-loop action together with its inner loop flow. CreateNewEntity builds the
 * usage and its diagram element, then gives the element a default size and a single-column table
 * layout. It adds an action flow named "loop" inside it and returns both elements in one
 * CreationResult.
 */
using CommandPattern;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class WhileLoopActionTool : EntityTool<ConcreteSysMLWhileLoopAction>
    {

        public WhileLoopActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLWhileLoopAction> CreateNewEntity()
        {
            // The default name uses only the type, and no stereotype is passed or applied here.
            var usage = new SysMLWhileLoopActionUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLWhileLoopActionUsage)));
            ConcreteSysMLWhileLoopAction cAction = usage.CreateTypedDiagramElement(RectangleF.Empty);
            cAction.SetDefaultSize();
            // One fixed column with automatic rows, and Windows Forms Padding of 0 on every side.
            var layout = new TableLayout(cAction.BaseElement)
                             {
                                 AutoRows = true, 
                                 AutoColumns = false, 
                                 Columns = 1, 
                                 Padding = new Padding(0)
                             };
            cAction.ContainerLayout = layout;

            //Create The Loop
            IConcreteDiagramElement flowAction = AddActionFlowCommand.CreateActionFlow(Canvas.Project, "loop", cAction);

            // The flow's model element is owned by the usage, which ties it to the loop in the
            // model.
            flowAction.ModelElement.Owner = usage;

            var result = new CreationResult<ConcreteSysMLWhileLoopAction>(cAction);
            result.AddAdditionalElements([flowAction]);

            return result;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLWhileLoopAction);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLWhileLoopActionUsage);
        }
    }
}
