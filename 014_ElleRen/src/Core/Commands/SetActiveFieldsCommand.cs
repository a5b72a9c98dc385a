using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives a diagram, or the template it is edited as, the fields that the user fills in, in turn
    /// (an empty list clears them); undo gives back the fields it had.
    /// </summary>
    public class SetActiveFieldsCommand : BaseCommands.ChangeTrackedCommand
    {
        private readonly List<ActiveField> target;
        private readonly List<ActiveField> newFields;
        private List<ActiveField> oldFields;

        public SetActiveFieldsCommand(Diagram diagram, IEnumerable<ActiveField> fields)
            : base(diagram)
        {
            target = ActiveFieldsOf(diagram);
            newFields = new List<ActiveField>(fields);
        }

        /// <summary>The template's fields while the diagram is edited as a template, else the diagram's own.</summary>
        public static List<ActiveField> ActiveFieldsOf(Diagram diagram)
        {
            return diagram.Template?.ActiveFields ?? diagram.ActiveFields;
        }

        protected override void SpecificExecute()
        {
            oldFields = new List<ActiveField>(target);
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            target.Clear();
            target.AddRange(oldFields);
        }

        protected override void SpecificRedo()
        {
            target.Clear();
            target.AddRange(newFields);
        }
    }
}
