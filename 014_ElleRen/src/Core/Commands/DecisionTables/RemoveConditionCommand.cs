/*
 * Removes a condition from a table together with the values the rules gave it. Execute saves the
 * condition's index and maps each rule that had a value for it to that value. Redo removes the
 * condition and those entries, and Undo reinserts the condition at its index and writes each value
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Removes a condition and the values that the rules give it; undo puts both back.
/// </summary>
public class RemoveConditionCommand : Command
{
	private readonly DecisionTable table;
	private readonly DecisionTableCondition condition;
	private int index;
	private Dictionary<DecisionTableRule, DecisionTableValue> values;

	public RemoveConditionCommand(DecisionTable table, DecisionTableCondition condition) : base(table)
	{
		this.table = table;
		this.condition = condition;
	}

	public override Command Execute()
	{
		index = table.Conditions.IndexOf(condition);
		// Rules with no value for the condition are left out, so undo gives no rule a value it did
		// not have.
		values = table.Rules.Where(x => x.Conditions.ContainsKey(condition)).ToDictionary(x => x, x => x.Conditions[condition]);
		Redo();
		return this;
	}

	public override void Undo()
	{
		table.Conditions.Insert(index, condition);
		foreach (var pair in values)
			pair.Key.Conditions[condition] = pair.Value;
	}

	public override void Redo()
	{
		table.Conditions.Remove(condition);
		foreach (var rule in values.Keys)
			rule.Conditions.Remove(condition);
	}
}
