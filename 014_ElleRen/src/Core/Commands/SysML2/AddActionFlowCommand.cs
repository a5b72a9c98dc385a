/*
 * Adds a SysML action flow nested inside an action on a diagram. CreateActionFlow builds the flow
 * model element, owned by the container's model element, and then its diagram element. It sizes
 * the element, names it and orders it after the container's other nested elements. SpecificExecute
 * calls it and makes sure the action uses a one-column, auto-row table layout with zero padding,
 * replacing the layout only when it differs, before registering the created element. Undo and Redo
 * call the base versions and then switch the action between the saved layout and the new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;


namespace ElleRen.Core.Commands.SysML2
{
    public class AddActionFlowCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        private Stereotype stereotype;
        private ConcreteDiagramElement action;
        private ContainerLayout savedLayout, newLayout;
        public ConcreteDiagramElement Action
        {
            get { return action; }
        }

        public AddActionFlowCommand(ConcreteDiagramElement action, Diagram diagram, IElementEditor diagramControl, Stereotype stereotype = null)
            : base(diagram, diagramControl)
        {
            this.action = action;
            this.stereotype = stereotype;
        }

        public static IConcreteDiagramElement CreateActionFlow(Project project, Stereotype stereotype, ConcreteDiagramElement container)
        {
            // The model element starts with an empty name; the real default name is assigned
            // further down, after any stereotype is attached.
            var ownernlessClone = new SysMLActionFlow(project, "") { Owner = container.ModelElement };
            var newFlow = (ConcreteSysMLActionFlow)ownernlessClone.CreateDiagramElement(RectangleF.Empty);
            // The flow keeps its own X and starts at the container's bottom, with the same width
            // and half the height. For a container with bottom 200, width 120 and height 80, the
            // flow gets top 200, width 120 and height 40.
            newFlow.Bounds = new RectangleF(
                newFlow.Location.X,
                container.Bounds.Bottom,
                container.Bounds.Width,
                container.Bounds.Height / 2);
            if (stereotype != null)
            {
                newFlow.AddStereotype(stereotype);
            }
            string name = project.GetDefaultName(newFlow.ModelElement);
            newFlow.Name = name;
            newFlow.Container = container;
            // The cast to int? makes Max return null on an empty container rather than throw, so
            // the first flow gets index 1. With existing indices 0 and 2, the new flow gets 3.
            newFlow.OrderIndex = container.NestedElements.Max(x => (int?)x.OrderIndex).GetValueOrDefault() + 1;
            return newFlow;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            IConcreteDiagramElement flow = CreateActionFlow(Diagram.Project, stereotype, Action);

            // Captured before any replacement so that Undo can put back exactly the layout the
            // action had.
            savedLayout = Action.ContainerLayout;
            // These conditions mirror the layout built below. When they all hold, the existing
            // layout is left in place.
            if (Action.ContainerLayout is TableLayout tableLayout &&
                tableLayout.AutoRows == true &&
                tableLayout.AutoColumns == false &&
                tableLayout.Columns == 1 && 
                tableLayout.Padding.All == 0                
            )
            {

            }
            else 
            { 
                newLayout = new TableLayout(Action.BaseElement)
                {
                    AutoRows = true,
                    AutoColumns = false,
                    Columns = 1,
                    Padding = new Padding(0)
                };
                Action.ContainerLayout = newLayout;
            }

            // The flow is registered only after the layout is settled. Invalidation then makes the
            // action lay out its nested elements again.
            AddCreatedElement(flow);
            Action.InvalidateLayout();
            return flow;
        }

        public override void Undo()
        {
            // The base undo runs first, and only then is the action's layout restored and
            // invalidated.
            base.Undo();
            Action.ContainerLayout = savedLayout;            
            Action.InvalidateLayout();

        }

        public override void Redo()
        {
            base.Redo();
            // Redo reapplies the layout chosen during execution and then calls RefreshLayout.
            Action.ContainerLayout = newLayout;
            Action.RefreshLayout();
        }
    }
}
