/*
 * Makes a rule take an existing action by appending it to the rule's action list; undo removes it
 * again and redo appends it once more. The command is built on the rule's owner, not on the rule
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Makes a rule take an action.
/// </summary>
public class AddActionToRuleCommand : Command
{
	private readonly DecisionTableRule rule;
	private readonly DecisionTableAction action;

	public AddActionToRuleCommand(DecisionTableRule rule, DecisionTableAction action) : base(rule.Owner)
	{
		this.rule = rule;
		this.action = action;
	}

	public override Command Execute()
	{
		rule.Actions.Add(action);
		return this;
	}

	public override void Undo()
	{
		rule.Actions.Remove(action);
	}

	public override void Redo()
	{
		rule.Actions.Add(action);
	}
}
