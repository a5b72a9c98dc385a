using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.DecisionTable;

namespace ElleRen.Core.Commands.DecisionTables;

/// <summary>
/// Moves an item of one of a decision table's lists to another index (the list's count or more
/// moves it to the end); undo puts it back where it was.
/// </summary>
public abstract class MoveItemCommand<T> : Command
{
	private readonly List<T> list;
	private readonly T item;
	private readonly int newIndex;
	private int oldIndex;

	protected MoveItemCommand(DecisionTable table, List<T> list, T item, int newIndex) : base(table)
	{
		this.list = list;
		this.item = item;
		this.newIndex = newIndex;
	}

	public override Command Execute()
	{
		oldIndex = list.IndexOf(item);
		Redo();
		return this;
	}

	public override void Undo()
	{
		list.Remove(item);
		list.Insert(oldIndex, item);
	}

	public override void Redo()
	{
		list.Remove(item);
		list.Insert(Math.Max(0, Math.Min(newIndex, list.Count)), item);
	}
}
