using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives a rule of a classifier the values of its edited copy; undo puts back the values it had.
    /// </summary>
    public class ChangeRuleItemCommand : ChangeFieldCommand<RuleField>
    {
        public ChangeRuleItemCommand(DiagramItems.Uml.Interfaces.IUmlClassifier owner, RuleField field, RuleField editedField)
            : base(owner, field, editedField)
        {
        }

        protected override RuleField Copy(RuleField field) => new RuleField(field);
    }
}
