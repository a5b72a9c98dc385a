/*
 * Deletes a requirement from whichever list holds it, either its parent's sub-requirements or the
 * table's top-level list. Execute first records the parent and the index so that Undo can put it
 * back in the same place.
 */
using System;
using ElleRen.Core.Diagrams.Requirements;

namespace ElleRen.Core.Commands.Requirements
{
    public class DeleteRequirementCommand : Command
    {
        private Requirement requirement;
        /// <summary>
        /// Stays null for a top-level requirement; Undo uses it to choose which list to reinsert
        /// into.
        /// </summary>
        private Requirement savedParent;
        private int savedPosition;
        #region Parameters access

        private RequirementTable RequirementTable
        {
            get { return (RequirementTable) Parameter; }
        }

        #endregion

        public DeleteRequirementCommand(RequirementTable requirementTable, Requirement requirement)
            : base(requirementTable)
        {
            this.requirement = requirement;
        }

        public override Command Execute()
        {
            if (requirement.Parent != null)
            {
                // This is a subrequirement
                savedParent = requirement.Parent;
                // The index must be read before removal. For example, deleting the second of three
                // children saves 1, and Undo inserts it back at 1, between the other two.
                savedPosition = savedParent.SubRequirements.IndexOf(requirement);
                requirement.Parent.RemoveSubRequirement(requirement);
            }
            else
            {
                // This is a toplevel requirement
                savedPosition = RequirementTable.Requirements.IndexOf(requirement);
                RequirementTable.Requirements.Remove(requirement);
            }

            return this;
        }

        #region ICommand Members

        public override void Undo()
        {
            if (savedParent != null)
            {
                savedParent.InsertSubRequirement(savedPosition, requirement);
            }
            else
            {
                RequirementTable.Requirements.Insert(savedPosition, requirement);
            }
        }

        public override void Redo()
        {
            Execute();
        }

        #endregion
    }
}
