using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.DecisionTables;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.DecisionTable
{
    public enum DecisionTableValueOperator { Equals = 0, LessThan, LessOrEquals, GreaterThan, GreaterOrEquals, NotEquals, Contains }
    public enum DecisionTableValueType { YesNo = 0, YesNoUnknown, Number, Date, Time, Text, EnumerationReference, CustomValues, Boolean = YesNo, YesNoType = YesNo, Numeric = Number, Custom = CustomValues, CustomChoice = CustomValues }

    /// <summary>
    /// A decision table: conditions (rows), actions (rows below them) and rules (columns); each
    /// rule gives some conditions a value and names the actions it takes.
    /// </summary>
    [Serializable]
    public class DecisionTable : INamedItem
    {
        public string Name { get; set; }

        public List<DecisionTableCondition> Conditions { get; } = new List<DecisionTableCondition>();

        public List<DecisionTableAction> Actions { get; } = new List<DecisionTableAction>();

        public List<DecisionTableRule> Rules { get; } = new List<DecisionTableRule>();

        public DecisionTable(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The value lists of the conditions whose values can be counted (yes/no, yes/no/unknown,
        /// custom choices); the others (number, date, time, text) take no part in coverage.
        /// </summary>
        private List<KeyValuePair<DecisionTableCondition, object[]>> CountableConditions()
        {
            var result = new List<KeyValuePair<DecisionTableCondition, object[]>>();
            foreach (var condition in Conditions)
            {
                object[] values = condition.ValueType switch
                {
                    DecisionTableValueType.YesNo => new object[] { true, false },
                    DecisionTableValueType.YesNoUnknown => new object[] { true, false, null },
                    DecisionTableValueType.CustomValues => condition.CustomOptions.Cast<object>().ToArray(),
                    _ => new object[0],
                };
                if (values.Length > 0)
                    result.Add(new KeyValuePair<DecisionTableCondition, object[]>(condition, values));
            }
            return result;
        }

        /// <summary>
        /// Every combination of the countable conditions' values, with whether some rule covers
        /// it (a rule that gives a condition no value covers all its values).
        /// </summary>
        private IEnumerable<KeyValuePair<object[], bool>> Combinations(List<KeyValuePair<DecisionTableCondition, object[]>> conditions)
        {
            int[] indexes = new int[conditions.Count];
            while (true)
            {
                object[] combination = conditions.Select((x, i) => x.Value[indexes[i]]).ToArray();
                bool covered = Rules.Any(rule => conditions.Select((x, i) => !rule.Conditions.TryGetValue(x.Key, out var value)
                    || (value.ValueOperator == DecisionTableValueOperator.Equals && Equals(value.Value, combination[i]))).All(x => x));
                yield return new KeyValuePair<object[], bool>(combination, covered);
                int position = conditions.Count - 1;
                while (position >= 0 && ++indexes[position] == conditions[position].Value.Length)
                    indexes[position--] = 0;
                if (position < 0)
                    yield break;
            }
        }

        /// <summary>
        /// The share (0-100) of the countable conditions' value combinations that the rules cover.
        /// </summary>
        public double CalculateCoveragePercentage()
        {
            var all = Combinations(CountableConditions()).ToList();
            return 100.0 * all.Count(x => x.Value) / all.Count;
        }

        /// <summary>
        /// A command that adds one rule for each combination of the countable conditions' values
        /// that no rule covers.
        /// </summary>
        public Command AddMissingCombinationsCommand()
        {
            var conditions = CountableConditions();
            var rules = new List<DecisionTableRule>();
            foreach (var combination in Combinations(conditions).Where(x => !x.Value).Select(x => x.Key))
            {
                var rule = new DecisionTableRule(this, NewRuleName(rules.Count));
                for (int i = 0; i < conditions.Count; i++)
                    rule.Conditions[conditions[i].Key] = new DecisionTableValue(conditions[i].Key.ValueType, DecisionTableValueOperator.Equals, combination[i]);
                rules.Add(rule);
            }
            return new AddRuleCommand(this, rules);
        }

        /// <summary>
        /// The name of a new rule: its column number, counting the rules about to be added.
        /// </summary>
        internal string NewRuleName(int added = 0)
        {
            return "R" + (Rules.Count + added + 1);
        }
    }
}
