/*
 * Attaches a requirement as a child of another requirement as an undoable command. Execute calls
 * the parent's AddSubRequirement, which sets the child's Parent and appends it. Undo calls
 * RemoveSubRequirement, which clears Parent and removes it. Redo repeats Execute.
 */
using ElleRen.Core.Diagrams.Requirements;

namespace ElleRen.Core.Commands.Requirements
{
    public class AddSubRequirementCommand : Command
    {
	    private Requirement requirement;
	    private Requirement parentRequirement;
	    #region Parameters access

        private RequirementTable RequirementTable
        {
            get { return (RequirementTable)Parameter; }
        }

        #endregion

        public AddSubRequirementCommand(RequirementTable requirementTable, Requirement parentRequirement, Requirement requirement)
            : base(requirementTable)
        {
            this.requirement = requirement;
            this.parentRequirement = parentRequirement;
        }

        public override Command Execute()
        {
            // The child goes last, so a parent with two children gets it at index 2.
            parentRequirement.AddSubRequirement(requirement);

            return this;
        }

        #region ICommand Members

        public override void Undo()
        {
	        parentRequirement.RemoveSubRequirement(requirement);
        }

        public override void Redo()
        {
            Execute();
        }
        #endregion
    }
}
