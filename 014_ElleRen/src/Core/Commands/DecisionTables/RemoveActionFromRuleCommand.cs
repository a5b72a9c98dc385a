using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Makes a rule no longer take an action; undo puts it back in its place.
/// </summary>
public class RemoveActionFromRuleCommand : Command
{
	private readonly DecisionTableRule rule;
	private readonly DecisionTableAction action;
	private int index;

	public RemoveActionFromRuleCommand(DecisionTableRule rule, DecisionTableAction action) : base(rule.Owner)
	{
		this.rule = rule;
		this.action = action;
	}

	public override Command Execute()
	{
		index = rule.Actions.IndexOf(action);
		Redo();
		return this;
	}

	public override void Undo()
	{
		rule.Actions.Insert(index, action);
	}

	public override void Redo()
	{
		rule.Actions.Remove(action);
	}
}
