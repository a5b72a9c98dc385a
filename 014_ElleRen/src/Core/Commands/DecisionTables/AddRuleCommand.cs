using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Adds rules after the table's last one: a new empty rule, or the given ones (the missing
/// combinations of the conditions' values).
/// </summary>
public class AddRuleCommand : Command
{
	private readonly DecisionTable table;
	private readonly List<DecisionTableRule> rules;

	public AddRuleCommand(DecisionTable table) : this(table, new[] { new DecisionTableRule(table, table.NewRuleName()) })
	{
	}

	public AddRuleCommand(DecisionTable table, IEnumerable<DecisionTableRule> rules) : base(table)
	{
		this.table = table;
		this.rules = rules.ToList();
	}

	public override Command Execute()
	{
		table.Rules.AddRange(rules);
		return this;
	}

	public override void Undo()
	{
		rules.ForEach(x => table.Rules.Remove(x));
	}

	public override void Redo()
	{
		table.Rules.AddRange(rules);
	}
}
