/*
 * Renames one requirement as an undoable command, with the requirement itself as the command's
 * parameter. Execute captures the old name, Undo writes it back, and Redo reapplies the new name
 * without capturing again.
 */
using ElleRen.Core.Diagrams.Requirements;

namespace ElleRen.Core.Commands.Requirements
{
    public class SetRequirementNameCommand : Command
    {
        private string newName;
        private string savedName;

        #region Parameters access

        public Requirement Requirement
        {
            get { return (Requirement)Parameter; }
        }

        #endregion

        public SetRequirementNameCommand(Requirement requirement, string name)
            : base(requirement)
        {
            newName = name;
        }

        public override Command Execute()
        {
            // The old name is read at execution time, not in the constructor, so it is the name
            // just before the change.
            savedName = Requirement.Name;
            Requirement.Name = newName;
            return this;
        }

        #region ICommand Members

        public override void Undo()
        {
            Requirement.Name = savedName;
        }

        public override void Redo()
        {
            Requirement.Name = newName;
        }
        #endregion
    }
}
