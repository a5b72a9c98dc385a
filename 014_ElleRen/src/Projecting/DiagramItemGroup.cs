/*
 * Treats a list of diagram items as one memento originator for commands that act on several items
 * at once. GetMementoFor asks each item for its own memento and gathers them in a GroupMemento
 * keyed by that item. SetMemento(IGroupMemento) hands each item back its own entry. Every item has
 * to implement IMultiMementoOriginator, since each one is cast to it.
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
		#region Properties
		private List<T> items = new List<T>();
		public List<T> Items
		{
			get { return items; }
			private set { items = value; }
		}
		#endregion
		
		public DiagramItemGroup(List<T> items)
		{
			// The list is copied, so later changes to the caller's list do not change the group's
			// members.
			this.items = new List<T>(items);
		}
		
		/// <summary>
		/// Supports four command kinds, tested in order, and the first match decides. Each item's
		/// memento is cast to the type that kind produces. Any other command throws
		/// ArgumentException.
		/// </summary>
		public Memento GetMementoFor(Command command)
		{
			if(command is IBoundsCommand)
			{
				GroupMemento<LocationSizeMemento> boundsGroup = new GroupMemento<LocationSizeMemento>();
				foreach(T item in items)
				{
					IMultiMementoOriginator originator = (IMultiMementoOriginator)item;
					boundsGroup.Mementos.Add(originator, (LocationSizeMemento)originator.GetMementoFor(command));
				}
				return boundsGroup;
			}
			
			if(command is AddToContainerCommand)
			{
				GroupMemento<ContainerMemento> containerGroup = new GroupMemento<ContainerMemento>();
				foreach(T item in items)
				{
					IMultiMementoOriginator originator = (IMultiMementoOriginator)item;
					containerGroup.Mementos.Add(originator, (ContainerMemento)originator.GetMementoFor(command));
				}
				return containerGroup;
			}
			
			if(command is DocumentationCommand)
			{
				GroupMemento<OneValueMemento> documentationGroup = new GroupMemento<OneValueMemento>();
				foreach(T item in items)
				{
					IMultiMementoOriginator originator = (IMultiMementoOriginator)item;
					documentationGroup.Mementos.Add(originator, (OneValueMemento)originator.GetMementoFor(command));
				}
				return documentationGroup;
			}
			
			if(command is ApplyStyleCommand)
			{
				GroupMemento<StyleMemento> styleGroup = new GroupMemento<StyleMemento>();
				foreach(T item in items)
				{
					IMultiMementoOriginator originator = (IMultiMementoOriginator)item;
					styleGroup.Mementos.Add(originator, (StyleMemento)originator.GetMementoFor(command));
				}
				return styleGroup;
			}
			
			throw new ArgumentException("Cannot create a memento object for this object type.");
		}
		
		public void SetMemento(Memento memento)
		{
			// Only group mementos can be restored; a single memento always throws.
			throw new ArgumentException("Cannot set this memento object.");
		}
		
		/// <summary>
		/// Looks up each current member in the group memento, so the memento has to come from the
		/// same members.
		/// </summary>
		public void SetMemento(IGroupMemento memento)
		{
			foreach(T item in items)
			{
				IMultiMementoOriginator originator = (IMultiMementoOriginator)item;
				originator.SetMemento(memento.UntypedMementos[originator]);
			}
		}
	}
}
