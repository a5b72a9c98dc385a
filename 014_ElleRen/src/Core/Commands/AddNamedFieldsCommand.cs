/*
 * Adds to a model element's list of named fields as an undoable step, through the Specific hooks
 * of ChangeTrackedCommand. Execute snapshots the current fields before appending, undo puts that
 * snapshot back whole, and redo appends the same stored fields again.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Adds named fields (attributes, operations...) to a <see cref="ModelElement"/> after the
    /// ones it has; undo gives the element back the fields it had before.
    /// </summary>
    public class AddNamedFieldsCommand : ChangeTrackedCommand
    {
        private readonly ModelElement element;
        private readonly List<INamedField> addedFields;
        private List<INamedField> oldFields;

        public ModelElement Element => element;

        public AddNamedFieldsCommand(ModelElement element, List<INamedField> fields)
            : base(element)
        {
            this.element = element;
            // Copied, so later changes to the caller's list do not change what execute and redo
            // add.
            this.addedFields = new List<INamedField>(fields);
        }

        protected override void SpecificExecute()
        {
            // Taken on each execute, before the add, so undo restores the exact former list
            // instead of removing items one by one.
            oldFields = new List<INamedField>(element.GetAllNamedFields());
            element.AddNamedFields(addedFields);
            element.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificUndo()
        {
            element.SetNamedFields(oldFields);
            element.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificRedo()
        {
            element.AddNamedFields(addedFields);
            element.InvalidateLayoutOfAllInstances();
        }
    }
}
