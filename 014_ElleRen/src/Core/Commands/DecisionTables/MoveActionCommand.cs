using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Moves an action (a row) to another place among the actions.
/// </summary>
public class MoveActionCommand : MoveItemCommand<DecisionTableAction>
{
	public MoveActionCommand(DecisionTable table, DecisionTableAction action, int newIndex) : base(table, table.Actions, action, newIndex)
	{
	}
}
