using System;
using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.CommandCategories;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Deletes a group of diagram items; Undo puts them back and Redo runs the deletion again.
	/// With dispose, a deleted item that is IDisposable is disposed; the program's callers pass
	/// false, so that Undo puts back live items.
	/// </summary>
	public class DeleteCommand : GroupCommand<IConcreteDiagramElement>, IDiagramItemLifeCycleCommand
	{
		private Diagram diagram;
		private readonly bool dispose;
		
		public Diagram Diagram
		{
			get { return diagram; }
			set { diagram = value; }
		}
		
		public DeleteCommand(IEnumerable<IConcreteDiagramElement> items, Diagram diagram, bool dispose = false)
			:base(items)
		{
			this.diagram = diagram;
			this.dispose = dispose;
		}

		public override Command Execute()
		{
			foreach(IConcreteDiagramElement item in Items.Items)
			{
				//if this item has children, remove them
				item.RemoveChildrenFromDiagram(diagram);
				
				diagram.RemoveItem(item);
				item.RemoveFromParent();
				
				if(dispose && item is IDisposable)
				{
					((IDisposable)item).Dispose();
				}
			}
			return this;
		}

		public override void Undo()
		{
			//add the items back in using the item low level add command
			foreach(IConcreteDiagramElement item in Items.Items)
			{
				// Undo runs the removal steps in reverse order: children first, then the parent
				// link, then the item.
				item.AddChildrenToDiagram(diagram);
				item.AddToParent();
				diagram.AddItem(item);
			}
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}
