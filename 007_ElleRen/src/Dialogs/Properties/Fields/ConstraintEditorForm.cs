using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Fields
{
    /// <summary>
    /// Edits the name and the expression of one constraint, which the model keeps as a rule.
    /// </summary>
    public class ConstraintEditorForm : RuleEditorForm
    {
        public RuleField Constraint => Rule;

        public ConstraintEditorForm(Project project, RuleField constraint) : base(project, constraint)
        {
            Text = "Constraint";
        }

        public override string LocalizedFormName => "ConstraintEditor";
    }
}
