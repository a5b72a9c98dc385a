/*
 * Lets a group of items take part in undo as one originator. For a supported command it gathers
 * each item's own memento into one group memento keyed by the item, and restoring hands each item
 * back its entry from such a group.
 */
using System;
using System.Collections.Generic;
using ElleRen.Commands;
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;

namespace ElleRen.Projecting 
{
	public class DiagramItemGroup<T> : IMultiMementoOriginator
	{
		#region Fields
		private List<T> items = new List<T>();
		#endregion

		#region Properties
		public List<T> Items 
		{
			get { return items; }
			private set { items = value; }
		}
		#endregion

		#region Constructors
		public DiagramItemGroup(List<T> items) 
		{
			// Copies the list so later changes to the caller's list do not alter the group.
			this.items = new List<T>(items);
		}
		#endregion
		
		#region IMultiMementoOriginator implementation
		public Memento GetMementoFor(Command command) 
		{
			// The command's kind selects the memento type each item must return; every item must
			// implement IMultiMementoOriginator, otherwise the casts throw InvalidCastException.
			if (command is IBoundsCommand) 
			{
				GroupMemento<LocationSizeMemento> memento = new GroupMemento<LocationSizeMemento>();
				foreach (T item in items) 
				{
					memento.Mementos.Add((IMultiMementoOriginator) item, 
					              (LocationSizeMemento) ((IMultiMementoOriginator) item).GetMementoFor(command));
				}
				return memento;
			} 
			else if (command is AddToContainerCommand) 
			{
				GroupMemento<ContainerMemento> memento = new GroupMemento<ContainerMemento>();
				foreach (T item in items) 
				{
					memento.Mementos.Add((IMultiMementoOriginator) item, 
					              (ContainerMemento) ((IMultiMementoOriginator) item).GetMementoFor(command));
				}
				return memento;
			} 
			else if (command is DocumentationCommand) 
			{
				GroupMemento<OneValueMemento> memento = new GroupMemento<OneValueMemento>();
				foreach (T item in items) 
				{
					memento.Mementos.Add((IMultiMementoOriginator) item, 
					              (OneValueMemento) ((IMultiMementoOriginator) item).GetMementoFor(command));
				}
				return memento;
			}
			else if (command is ApplyStyleCommand) 
			{
				GroupMemento<StyleMemento> memento = new GroupMemento<StyleMemento>();
				foreach (T item in items) 
				{
					memento.Mementos.Add((IMultiMementoOriginator) item, 
					              (StyleMemento) ((IMultiMementoOriginator) item).GetMementoFor(command));
				}
				return memento;
			}
			// Any other command kind has no group form and raises ArgumentException.
			throw new ArgumentException("Cannot create a memento object for this object type.");
		}

		public void SetMemento(Memento memento) 
		{
			// A single memento cannot describe a group, so this overload always throws; restoring
			// goes through the IGroupMemento overload.
			throw new ArgumentException("Cannot set this memento object.");
		}
		
		public void SetMemento(IGroupMemento memento) 
		{
			foreach (T item in items) 
			{
				IMultiMementoOriginator multiOriginator = (IMultiMementoOriginator) item;
				// Each item looks up its own memento using itself as the key, matching how
				// GetMementoFor stored them.
				multiOriginator.SetMemento(memento.UntypedMementos[multiOriginator]);
			}
		}
		#endregion
	}
}
