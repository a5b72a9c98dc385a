using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the rules of an element from the edited list (each edited rule mapped to the rule it replaces, null for a new one); undo gives back the former rules with their former values.
    /// </summary>
    public class ChangeRulesCommand : ChangeFieldListCommand<RuleField>
    {
        private readonly IElementWithRules element;

        public ChangeRulesCommand(IElementWithRules element, Dictionary<RuleField, RuleField> newToOriginalMapping)
            : base(element, newToOriginalMapping)
        {
            this.element = element;
        }

        protected override IList<RuleField> Fields => element.Rules;

        protected override void SetFields(IEnumerable<RuleField> fields)
        {
            element.ClearRules();
            foreach (RuleField field in fields)
                element.AddRule(field);
        }

        protected override RuleField Copy(RuleField field) => new RuleField(field);
    }
}
