using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Moves a rule (a column) to another place among the rules.
/// </summary>
public class MoveRuleCommand : MoveItemCommand<DecisionTableRule>
{
	public MoveRuleCommand(DecisionTable table, DecisionTableRule rule, int newIndex) : base(table, table.Rules, rule, newIndex)
	{
	}
}
