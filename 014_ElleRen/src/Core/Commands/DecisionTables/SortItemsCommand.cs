/*
 * Reorders a decision table list by item name, ignoring case under the current culture. Execute
 * copies the current order, then Redo sorts from that copy and refills the same list object. Undo
 * refills it from the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Orders one of a decision table's lists by name; undo restores the order it had.
/// </summary>
public abstract class SortItemsCommand<T> : Command where T : ElleRen.Core.Projecting.INamedItem
{
	private readonly List<T> list;
	private readonly SortType sortType;
	private List<T> oldOrder;

	protected SortItemsCommand(DecisionTable table, List<T> list, SortType sortType) : base(table)
	{
		this.list = list;
		this.sortType = sortType;
	}

	public override Command Execute()
	{
		oldOrder = list.ToList();
		Redo();
		return this;
	}

	public override void Undo()
	{
		list.Clear();
		list.AddRange(oldOrder);
	}

	public override void Redo()
	{
		// Sorting always starts from the saved order, so each redo gives the same result. Any sort
		// type other than Ascending sorts descending. OrderBy is stable, so items with equal names
		// keep their earlier relative order.
		var sorted = sortType == SortType.Ascending
			? oldOrder.OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase).ToList()
			: oldOrder.OrderByDescending(x => x.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
		list.Clear();
		list.AddRange(sorted);
	}
}
