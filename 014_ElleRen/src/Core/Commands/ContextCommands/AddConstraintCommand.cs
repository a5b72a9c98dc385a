using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a new constraint at the end of an element's constraints compartment and tells the
    /// diagram control, which starts editing it. Undo and redo remove and add the same constraint.
    /// </summary>
    public class AddConstraintCommand : ChangeTrackedCommand
    {
        private readonly IConcreteDiagramElement item;
        private readonly IElementWithConstraints compartment;
        private readonly IContextCommandDiagramControl diagramControl;
        private ConstraintField createdConstraint;

        public IConcreteDiagramElement Item => item;

        public ConstraintField CreatedConstraint => createdConstraint;

        public AddConstraintCommand(IConcreteDiagramElement item, IElementWithConstraints compartment,
            IContextCommandDiagramControl diagramControl)
            : base(compartment)
        {
            this.item = item;
            this.compartment = compartment;
            this.diagramControl = diagramControl;
        }

        protected override void SpecificExecute()
        {
            // With two constraints the new one reads "NewConstraint3".
            createdConstraint = new ConstraintField("", "NewConstraint" + (compartment.Constraints.Count + 1));
            compartment.AddConstraint(createdConstraint);
            diagramControl?.NotifyNewItemCreated(item, createdConstraint);
        }

        protected override void SpecificUndo()
        {
            compartment.RemoveConstraint(createdConstraint);
        }

        protected override void SpecificRedo()
        {
            compartment.AddConstraint(createdConstraint);
        }
    }
}
