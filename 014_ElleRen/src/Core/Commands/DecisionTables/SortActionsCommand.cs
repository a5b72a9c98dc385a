/*
 * Sorts a table's actions by name, ascending or descending, using the shared sorting logic of
 * SortItemsCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Orders the actions by name.
/// </summary>
public class SortActionsCommand : SortItemsCommand<DecisionTableAction>
{
	public SortActionsCommand(DecisionTable table, SortType sortType) : base(table, table.Actions, sortType)
	{
	}
}
