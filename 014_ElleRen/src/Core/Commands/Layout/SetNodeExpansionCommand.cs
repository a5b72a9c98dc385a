/*
 * Sets the collapsed state of a group of diagram items as an undoable command. Execute saves each
 * item's previous IsCollapsed before applying NewCollapsed, Undo restores those saved values, and
 * Redo runs Execute again.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Model;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands.Layout
{
    public class SetNodeExpansionCommand : GroupCommand<ElleRen.Core.DiagramItems.Concrete.ICollapsable>, IBoundsCommand
    {
        private bool newCollapsed;
        public bool NewCollapsed { get { return newCollapsed; } }

        /// <summary>
        /// Keeps only elements that implement ICollapsable and drops the rest, so a command built
        /// from no such elements changes nothing.
        /// </summary>
        public SetNodeExpansionCommand(IEnumerable<IConcreteDiagramElement> elements, bool newCollapsed)
            : this(elements.OfType<ICollapsable>(), newCollapsed)
        {
        }

        /// <summary>
        /// Maps each changed item to its collapsed state from before the last Execute; Undo reads
        /// it.
        /// </summary>
        protected Dictionary<ICollapsable, bool> savedValues = new Dictionary<ICollapsable, bool>();

        //foreach command we want a list of the elements and for each one to remember the old state then set the new state
        public SetNodeExpansionCommand(IEnumerable<ICollapsable> elements, bool newCollapsed)
            : base(elements)
        {
	        this.newCollapsed=newCollapsed;
        }

        public override Command Execute()
        {
                // Clearing first lets a repeat run through Redo save the states current at that
                // moment; Add throws if an item is listed twice.
                savedValues.Clear();
                foreach (ICollapsable item in Items.Items)
                {
                    if (item != null)
                    {
                        ICollapsable shape = item as ICollapsable;
                        savedValues.Add(shape, shape.IsCollapsed);
                        shape.IsCollapsed = newCollapsed;
                    }
                }

                return this;
        }

        public override void Undo()
        {
            foreach (ICollapsable item in Items.Items)
            {
                if (item != null)
                {
                    ICollapsable shape = item as ICollapsable;

                    // Null items were skipped in Execute, so they have no entry and stay
                    // untouched.
                    if (savedValues.ContainsKey(shape))
                    {
                        shape.IsCollapsed = savedValues[shape];
                        ((IConcreteDiagramElement)item).InvalidateLayout();
                    }
                }
            }
        }


        public override void Redo()
        {
	        Execute();
        }
    }
}
