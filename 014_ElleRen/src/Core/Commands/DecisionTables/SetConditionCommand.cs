/*
 * Changes a condition's name, value type and custom options in one undoable step. Execute saves
 * the three current settings and, only when the value type changes, the values that rules gave the
 * condition. Redo applies the new settings and removes those values from the rules. Undo restores
 * the old settings and writes the values back. The private Set helper serves both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Gives a condition another name, value type and options. When the value type changes, the
/// values that the rules gave it (of the old type) are dropped; undo restores them.
/// </summary>
public class SetConditionCommand : Command
{
	private readonly DecisionTableCondition condition;
	private readonly string name;
	private readonly DecisionTableValueType valueType;
	private readonly List<string> customOptions;
	private string oldName;
	private DecisionTableValueType oldValueType;
	private List<string> oldCustomOptions;
	private Dictionary<DecisionTableRule, DecisionTableValue> oldValues;

	public SetConditionCommand(DecisionTableCondition condition, string name, DecisionTableValueType valueType, List<string> customOptions) : base(condition.Owner)
	{
		this.condition = condition;
		this.name = name;
		this.valueType = valueType;
		this.customOptions = customOptions;
	}

	public override Command Execute()
	{
		oldName = condition.Name;
		oldValueType = condition.ValueType;
		// The options are copied, so the saved list is not the one that Set later overwrites.
		oldCustomOptions = condition.CustomOptions.ToList();
		// When the type is unchanged the map is empty, and neither redo nor undo touches rule
		// values. For example, a rename alone keeps every rule's value, while a type change clears
		// them.
		oldValues = condition.ValueType == valueType ? new Dictionary<DecisionTableRule, DecisionTableValue>()
			: condition.Owner.Rules.Where(x => x.Conditions.ContainsKey(condition)).ToDictionary(x => x, x => x.Conditions[condition]);
		Redo();
		return this;
	}

	public override void Undo()
	{
		Set(oldName, oldValueType, oldCustomOptions);
		foreach (var pair in oldValues)
			pair.Key.Conditions[condition] = pair.Value;
	}

	public override void Redo()
	{
		Set(name, valueType, customOptions);
		foreach (var rule in oldValues.Keys)
			rule.Conditions.Remove(condition);
	}

	private void Set(string newName, DecisionTableValueType newValueType, List<string> newCustomOptions)
	{
		condition.Name = newName;
		condition.ValueType = newValueType;
		condition.CustomOptions.Set(newCustomOptions, false);
	}
}
