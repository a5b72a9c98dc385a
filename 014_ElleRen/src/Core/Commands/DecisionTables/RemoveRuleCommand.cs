/*
 * Removes a rule from a table's rule list. Execute saves the rule's index first, so Undo can
 * insert it back at that same place. Redo only removes the rule, so the index saved on the first
 * run stays in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Removes a rule; undo puts it back in its place.
/// </summary>
public class RemoveRuleCommand : Command
{
	private readonly DecisionTable table;
	private readonly DecisionTableRule rule;
	private int index;

	public RemoveRuleCommand(DecisionTable table, DecisionTableRule rule) : base(table)
	{
		this.table = table;
		this.rule = rule;
	}

	public override Command Execute()
	{
		index = table.Rules.IndexOf(rule);
		Redo();
		return this;
	}

	public override void Undo()
	{
		table.Rules.Insert(index, rule);
	}

	public override void Redo()
	{
		table.Rules.Remove(rule);
	}
}
