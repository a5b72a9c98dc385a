/*
 * Creates one condition in the constructor and appends that same object to the table's conditions
 * on execute and redo, removing it on undo. Because the object is reused, rule values keyed by it
 * stay matched across undo and redo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Adds a new condition after the table's last one.
/// </summary>
public class AddConditionCommand : Command
{
	private readonly DecisionTable table;
	private readonly DecisionTableCondition condition;

	public DecisionTableCondition Condition => condition;

	public AddConditionCommand(DecisionTable table, string name, DecisionTableValueType valueType, List<string> customOptions) : base(table)
	{
		this.table = table;
		condition = new DecisionTableCondition(table, name, valueType);
		// The custom options are given to the new condition before it is ever added to the table.
		condition.CustomOptions.Set(customOptions, false);
	}

	public override Command Execute()
	{
		table.Conditions.Add(condition);
		return this;
	}

	public override void Undo()
	{
		table.Conditions.Remove(condition);
	}

	public override void Redo()
	{
		table.Conditions.Add(condition);
	}
}
