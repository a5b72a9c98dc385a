/*
 * Sorts a table's conditions by name, ascending or descending, using the shared sorting logic of
 * SortItemsCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Orders the conditions by name.
/// </summary>
public class SortConditionsCommand : SortItemsCommand<DecisionTableCondition>
{
	public SortConditionsCommand(DecisionTable table, SortType sortType) : base(table, table.Conditions, sortType)
	{
	}
}
