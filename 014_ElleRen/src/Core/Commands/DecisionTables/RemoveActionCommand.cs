/*
 * Removes an action from a decision table and from every rule that takes it. Execute first records
 * the action's index in the table and, for each rule holding it, its index in that rule's list.
 * Redo removes the action, and Undo inserts it back at those indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Removes an action from the table and from the rules that take it; undo puts it back in both.
/// </summary>
public class RemoveActionCommand : Command
{
	private readonly DecisionTable table;
	private readonly DecisionTableAction action;
	private int index;
	private List<KeyValuePair<DecisionTableRule, int>> positions;

	public RemoveActionCommand(DecisionTable table, DecisionTableAction action) : base(table)
	{
		this.table = table;
		this.action = action;
	}

	public override Command Execute()
	{
		index = table.Actions.IndexOf(action);
		// Only rules that contain the action are recorded, so undo inserts it only where it was
		// taken away. Example: a rule with actions [A, X, B] saves index 1 and gets X back between
		// A and B.
		positions = table.Rules.Where(x => x.Actions.Contains(action)).Select(x => new KeyValuePair<DecisionTableRule, int>(x, x.Actions.IndexOf(action))).ToList();
		Redo();
		return this;
	}

	public override void Undo()
	{
		table.Actions.Insert(index, action);
		foreach (var pair in positions)
			pair.Key.Actions.Insert(pair.Value, action);
	}

	public override void Redo()
	{
		table.Actions.Remove(action);
		foreach (var pair in positions)
			pair.Key.Actions.Remove(action);
	}
}
