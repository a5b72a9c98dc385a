/*
 * Adds a new BPMN lane inside an existing swimlane as an undoable creation command, and resizes
 * the container to make room. Execute builds and names the lane, records the container's bounds
 * before and after, nests the lane, registers it as created and returns it. Undo and redo call the
 * base steps and then put back the recorded container bounds, so the sizes are worked out only
 * once.
 */
using System;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using System.Windows.Forms;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting.Shapes;
using ElleRen.Core.Infrastructure;

namespace ElleRen.Core.Commands.ContextCommands
{
    public class AddSubLaneCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// The container swimlane that receives the new sub-lane.
        /// </summary>
        private ConcreteSwimlaneBase lane;

        /// <summary>
        /// Undo restores oldContainerBounds and Redo restores newContainerBounds; SpecificExecute
        /// is the only place that sets either.
        /// </summary>
        private RectangleF oldContainerBounds;
        private RectangleF newContainerBounds;

        public ConcreteSwimlaneBase Lane
        {
            get { return lane; }
        }

        public AddSubLaneCommand(ConcreteSwimlaneBase lane, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(diagram, diagramControl)
        {
            this.lane = lane;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            var newLane = (ConcreteBpmnLane)new BpmnLane(Diagram.Project, "").GetConcreteItem(RectangleF.Empty);

            string name = Diagram.Project.GetDefaultName(newLane.ModelElement);
            newLane.Name = name;

            // save some positional info
            oldContainerBounds = Lane.Bounds;
            // Only nested swimlanes are counted. The divisor below is this count with a floor of
            // 1, so a container with no sub-lanes gives the new lane its full size.
            var originalChildCount = Lane.NestedElements.Where(x => x is ConcreteSwimlaneBase).Count();

            // If no others
            var siblings = Math.Max(originalChildCount, 1);
            // For a vertical container the new lane starts at the container's right edge, and its
            // width is the container width divided by the sub-lane count. For example, width 300
            // with 3 sub-lanes gives a 100-wide lane and a 400-wide container; with no sub-lanes
            // the lane is 300 wide and the container keeps its size.
            if (Lane.IsVertical)
            {
                newLane.Bounds = new RectangleF(Lane.Bounds.Right, Lane.Bounds.Top, Lane.Bounds.Width / siblings, Lane.Bounds.Height);
                if (originalChildCount > 0)
                {
                    newContainerBounds = new RectangleF(oldContainerBounds.X, oldContainerBounds.Y, oldContainerBounds.Width + newLane.Bounds.Width, oldContainerBounds.Height);
                }
                else
                {
                    newContainerBounds = oldContainerBounds;
                }
            }
            else
            {
                // The horizontal case mirrors it: the lane starts at the bottom edge, its height
                // is divided by the count, and the container grows by that height only when it
                // already had sub-lanes.
                newLane.Bounds = new RectangleF(Lane.Bounds.Left, Lane.Bounds.Bottom, Lane.Bounds.Width, Lane.Bounds.Height / siblings);
                if (originalChildCount > 0)
                {
                    newContainerBounds = new RectangleF(oldContainerBounds.X, oldContainerBounds.Y, oldContainerBounds.Width, oldContainerBounds.Height + newLane.Bounds.Height);
                }
                else
                {
                    newContainerBounds = oldContainerBounds;
                }
            }

            Lane.AddNestedElement(newLane);

            AddCreatedElement(newLane);


            // resize after new element added
            Lane.Bounds = newContainerBounds;
            // The new lane takes the container's orientation, and its bounds constraints are
            // applied only after both its bounds and its orientation are final.
            newLane.IsVertical = Lane.IsVertical;

            newLane.ApplyBoundsConstraints();

            return newLane;
        }

        public override void Undo()
        {
            base.Undo();
            Lane.Bounds = oldContainerBounds;
        }

        public override void Redo()
        {
            base.Redo();
            Lane.Bounds = newContainerBounds;
        }
    }
}
