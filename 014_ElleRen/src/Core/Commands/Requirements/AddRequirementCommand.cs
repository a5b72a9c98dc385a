/*
 * Adds a requirement to the end of a table's top-level list as an undoable command. Execute
 * appends it, Undo removes it, and Redo repeats Execute with the same instance.
 */
using ElleRen.Core.Diagrams.Requirements;

namespace ElleRen.Core.Commands.Requirements
{
    public class AddRequirementCommand : Command
    {
        private Requirement requirement;
        #region Parameters access

        private RequirementTable RequirementTable
        {
            get { return (RequirementTable) Parameter; }
        }

        #endregion

        public AddRequirementCommand(RequirementTable requirementTable, Requirement requirement)
            : base(requirementTable)
        {
            this.requirement = requirement;
        }

        public override Command Execute()
        {
            RequirementTable.Requirements.Add(requirement);

            return this;
        }

        #region ICommand Members

        public override void Undo()
        {
            // Remove matches by reference and takes out only the first occurrence of this
            // instance.
            RequirementTable.Requirements.Remove(requirement);
        }

        public override void Redo()
        {
            Execute();
        }
        #endregion
    }
}
