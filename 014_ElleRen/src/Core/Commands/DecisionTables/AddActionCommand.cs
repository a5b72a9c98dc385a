using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Adds a new action after the table's last one; no rule takes it yet.
/// </summary>
public class AddActionCommand : Command
{
	private readonly DecisionTable table;
	private readonly DecisionTableAction action;

	public DecisionTableAction Action => action;

	public AddActionCommand(DecisionTable table, string name) : base(table)
	{
		this.table = table;
		action = new DecisionTableAction(table, name);
	}

	public override Command Execute()
	{
		table.Actions.Add(action);
		return this;
	}

	public override void Undo()
	{
		table.Actions.Remove(action);
	}

	public override void Redo()
	{
		table.Actions.Add(action);
	}
}
