using System;
using System.Collections.Generic;
using ElleRen.Exceptions;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Deletes a group of diagram items; Undo puts them back and Redo runs the deletion again.
	/// </summary>
	public class DeleteCommand : GroupCommand<ConcreteDiagramItem>, IDiagramItemLifeCycleCommand
	{
		private Diagram diagram;
		
		public Diagram Diagram
		{
			get { return diagram; }
			set { diagram = value; }
		}
		
		public DeleteCommand(List<ConcreteDiagramItem> items, Diagram diagram)
			:base(items)
		{
			this.diagram = diagram;
		}

		public override Command Execute()
		{
			foreach(ConcreteDiagramItem item in Items.Items)
			{
				//if this item has children, remove them
				item.RemoveChildrenFromDiagram(diagram);
				
				diagram.RemoveItem(item);
				item.RemoveFromParent();
				
				if(item is IDisposable)
				{
					((IDisposable)item).Dispose();
				}
			}
			return this;
		}

		public override void Undo()
		{
			//add the items back in using the item low level add command
			foreach(ConcreteDiagramItem item in Items.Items)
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
