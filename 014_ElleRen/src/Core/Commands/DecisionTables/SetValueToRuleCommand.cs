/*
 * Sets the value a rule gives a condition. The value is built once, from the condition's value
 * type at construction and the given operator and value. Execute saves any earlier value; Undo
 * puts it back, or removes the entry when there was none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Sets the value that a rule expects of a condition; undo restores the earlier value or none.
/// </summary>
public class SetValueToRuleCommand : Command
{
	private readonly DecisionTableRule rule;
	private readonly DecisionTableCondition condition;
	private readonly DecisionTableValue value;
	private DecisionTableValue oldValue;

	public SetValueToRuleCommand(DecisionTableRule rule, DecisionTableCondition condition, DecisionTableValueOperator valueOperator, object value) : base(rule.Owner)
	{
		this.rule = rule;
		this.condition = condition;
		this.value = new DecisionTableValue(condition.ValueType, valueOperator, value);
	}

	public override Command Execute()
	{
		// TryGetValue leaves oldValue null when the rule had no value for the condition, and that
		// null is what Undo checks for.
		rule.Conditions.TryGetValue(condition, out oldValue);
		Redo();
		return this;
	}

	public override void Undo()
	{
		if (oldValue == null)
			rule.Conditions.Remove(condition);
		else
			rule.Conditions[condition] = oldValue;
	}

	public override void Redo()
	{
		rule.Conditions[condition] = value;
	}
}
