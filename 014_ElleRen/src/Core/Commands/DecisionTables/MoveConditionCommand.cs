using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Moves a condition (a row) to another place among the conditions.
/// </summary>
public class MoveConditionCommand : MoveItemCommand<DecisionTableCondition>
{
	public MoveConditionCommand(DecisionTable table, DecisionTableCondition condition, int newIndex) : base(table, table.Conditions, condition, newIndex)
	{
	}
}
